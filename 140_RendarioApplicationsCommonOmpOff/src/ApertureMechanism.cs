/*
 * Simulates an aperture mechanism as a synchronous state machine. Enable moves it from Disabled to
 * Retracted, Insert or SelectAperture with an aperture moves it to Inserted, Retract returns it to
 * Retracted, and Disable drops it to Disabled from any state. Each transition goes through
 * SetState, which raises ApertureMechanismStateChanged on the caller's thread, so a single call
 * can fire several events in a row. Selection changes go through the SelectedAperture setter,
 * which raises SelectedApertureChanged even when the value stays the same.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class ApertureMechanism : OmpBaseOffline, IApertureMechanism
    {
        private IAperture _selectedAperture;

        public ApertureMechanism(ApertureMechanismId id, IEnumerable<IAperture> apertures,
            ApertureMechanismType apertureMechanismType)
        {
            Id = id;
            Name = id.ToDescriptionString();
            // ToList makes a new list, so later changes to the passed sequence do not affect it.
            // Callers can still add to Apertures through the IList, as Column does for phase
            // plates.
            Apertures = apertures.ToList();
            Type = apertureMechanismType;
            // This raises SelectedApertureChanged, but no handler can be attached yet. State is
            // then set directly, so construction raises no state event.
            SelectedAperture = null;

            State = ApertureMechanismState.Disabled;

            StripPosition = new Vector(0.0, 0.0);
        }

        public event EventHandler<ApertureMechanismStateChangedEventArgs> ApertureMechanismStateChanged;
        public event EventHandler SelectedApertureChanged;

        public ApertureMechanismId Id { get; }
        public string Name { get; }
        public ApertureMechanismType Type { get; }

        #region IApertureMechanism

        #region Public Properties

        /// <summary>
        /// State of the aperture mechanism.
        /// </summary>
        public ApertureMechanismState State { get; private set; }

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public void Enable()
        {
            if (State != ApertureMechanismState.Disabled)
                throw new InvalidOperationException("Cannot enable because aperture mechanism is not disabled.");
            // Steps through Enabling and Moving so listeners see the full sequence, ending in
            // Retracted. SelectAperture(null) is allowed in that state and only clears the
            // selection.
            SetState(ApertureMechanismState.Enabling);
            SetState(ApertureMechanismState.Moving);
            SetState(ApertureMechanismState.Retracted);
            SelectAperture(null);
        }

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public void Disable()
        {
            if (State == ApertureMechanismState.Disabled)
                return;

            // Goes straight to Disabled without a Moving step and leaves SelectedAperture as it
            // was.
            SetState(ApertureMechanismState.Disabled);
        }

        /// <summary>
        /// Determines if aperture strip neeeds to be moved, before aperture change.
        /// </summary>
        public bool IsBlocked
        {
            get { return false; }
        }

        /// <summary>
        /// Determines if this aperture mechanism can be retracted.
        /// </summary>
        public bool IsRetractable
        {
            get { return true; }
        }

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public void Insert()
        {
            if (State == ApertureMechanismState.Disabled)
                throw new InvalidOperationException("Cannot insert because aperture mechanism is disabled.");
            if (Type != ApertureMechanismType.Motorized)
                throw new InvalidOperationException("Cannot insert because aperture mechanism is not motorized.");
            if (State != ApertureMechanismState.Retracted)
                throw new InvalidOperationException("Cannot insert because aperture mechanism is not retracted.");
            // Inserts the first aperture of the list; if the list is empty, First throws
            // InvalidOperationException.
            InsertAndSelectAperture(Apertures.First());
        }

        /// <summary>
        /// Retracts the aperture mechanism.
        /// </summary>
        public void Retract()
        {
            if (State == ApertureMechanismState.Disabled)
                throw new InvalidOperationException("Cannot retract because aperture mechanism is disabled.");
            if (Type != ApertureMechanismType.Motorized)
                throw new InvalidOperationException("Cannot retract because aperture mechanism is not motorized.");
            if (!IsRetractable)
                throw new InvalidOperationException("Cannot retract because aperture mechanism is not retractable.");
            if (State != ApertureMechanismState.Inserted)
                throw new InvalidOperationException("Cannot retract because aperture mechanism is not inserted.");

            // Clears the selection first, then raises Moving and Retracted.
            RetractAndDeselectAperture();
        }

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public Vector StripPosition { get; }

        /// <summary>
        /// The apertures held in this aperture mechanism.
        /// </summary>
        public IList<IAperture> Apertures { get; }

        /// <summary>
        /// Select an aperture as the currently used aperture. If null, no aperture is used.
        /// </summary>
        public void SelectAperture(IAperture aperture)
        {
            // Only Retracted and Inserted count as enabled; Disabled, Enabling and Moving are
            // rejected.
            if (State != ApertureMechanismState.Retracted && State != ApertureMechanismState.Inserted)
                throw new InvalidOperationException("Cannot select aperture because aperture mechanism is not enabled.");
            InsertAndSelectAperture(aperture);
        }

        #region Helper Functions

        private void InsertAndSelectAperture(IAperture aperture)
        {
            // The selection is stored first in every case. Only a non-null aperture while
            // Retracted causes a move to Inserted. When already Inserted, the selection just
            // changes with no state event. Null leaves the state unchanged, so
            // SelectAperture(null) while Inserted keeps the state Inserted with no aperture
            // selected.
            SelectedAperture = aperture;
            if (State != ApertureMechanismState.Retracted || aperture == null)
                return;
            SetState(ApertureMechanismState.Moving);
            SetState(ApertureMechanismState.Inserted);
        }

        private void SetState(ApertureMechanismState state)
        {
            // State is updated before the event is raised, so handlers reading State or the event
            // args see the new value.
            State = state;
            OnApertureMechanismStateChanged();
        }

        private void RetractAndDeselectAperture()
        {
            SelectedAperture = null;
            SetState(ApertureMechanismState.Moving);
            SetState(ApertureMechanismState.Retracted);
        }

        #endregion

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public IAperture SelectedAperture
        {
            get { return _selectedAperture; }
            private set
            {
                _selectedAperture = value;
                OnSelectedApertureChanged();
            }
        }

        private void OnSelectedApertureChanged()
        {
            if (SelectedApertureChanged != null)
                SelectedApertureChanged(this, EventArgs.Empty);
        }

        private void OnApertureMechanismStateChanged()
        {
            // The args carry Id and the new State, so one handler can serve several mechanisms.
            ApertureMechanismStateChanged?.Invoke(this, new ApertureMechanismStateChangedEventArgs
            {
                MechanismId = Id,
                State = State
            });
        }

        public int CurrentPhasePlatePresetPosition
        {
            get { throw new NotImplementedException(); }
        }

        public void SelectNextPhasePlatePresetPosition()
        {
            throw new NotImplementedException();
        }

        #endregion

        #endregion
    }
}
