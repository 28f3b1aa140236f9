namespace Rendario.Applications.SAL.RetractableDevices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Applications.SAL.RetractableDevices;
    using Rendario.Common.Quantities;
    using Rendario.XT.Instrument.gen;

    /// <summary>
    /// Abstraction for the easylift(=manipulator) object. Note that the XML-based instrument tuning parameter version of the easylift (OMEasylift), needed to be divided into 3 different classes:
    /// OMEasylift that provides easylift retractable device specific functionalities
    /// OMManipulatorModule that provides easylift positioning and positioning specific functionalities
    /// and OMCompucentricRotation that provides compucentric rotation specific functionalities
    /// because the object model provides Easylift3, Easylift4 module under the "Instrument.Options.Easylift" object model subtree and Easylift5 under the "Instrument.Options.Manipulator" object model subtree.
    /// OMManipulator object (and its interface) have been created to be analogous as the new IManipulator retractable device interface in sal.
    /// </summary>
    internal class OMManipulator : ObjectModelObject
    {
        #region Fields

        /// <summary>
        /// The compucentric rotation enabled parameter. It's a mandatory parameter for easylifts.
        /// Note: The object model allows also other FEGs maybe in future, that it won't be mandatory there.
        /// </summary>
        private ObjectModelParameterBoolean comprotation;

        #endregion Fields

        #region Construction & Destruction

        /// <summary>
        /// Initializes a new instance of the OMManipulator class.
        /// </summary>
        /// <param name="sessionInfo">Session information.</param>
        /// <param name="objectModelName">Object model name.</param>
        public OMManipulator(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
            // This parameter is toggled around every move and rotation to pick plain or
            // compucentric motion.
            this.comprotation = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Options.Manipulator.CompensateRotation");
        }

        #endregion Construction & Destruction

        #region Public Methods

        /// <summary>
        /// Gets the easylift current position.
        /// </summary>
        /// <param name="coordinateSystem">The coordinate system the position is given in.</param>
        /// <returns>The easylift position.</returns>
        public Position GetPosition(ManipulatorCoordinateSystem coordinateSystem)
        {
            ManipulatorPosition position = ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).GetPosition(coordinateSystem);
            Position positionWrapper = new Position { X = new Length(position.x), Y = new Length(position.y), Z = new Length(position.z), R = new Angle(position.r) };
            return positionWrapper;
        }

        /// <summary>
        /// Inserts the easylift with the position given.
        /// </summary>
        /// <param name="position">Position to insert.</param>
        /// <param name="coordinateSystem">Coordinate System used.</param>
        public void Insert(Position position, ManipulatorCoordinateSystem coordinateSystem)
        {
            ManipulatorPosition pos = new ManipulatorPosition();
            pos.coordinateSystem = coordinateSystem;
            // Every axis is converted, including null ones; the axis mask added below tells the
            // device which values count.
            pos.x = (double)position.X;
            pos.y = (double)position.Y;
            pos.z = (double)position.Z;
            pos.r = (double)position.R;

            // Only non-null axes are added to the mask, so the omitted axes keep their current
            // values on insert.
            if ((Length)position.X != null)
            {
                pos.axisMask |= enManipulatorAxisMask.enManipulatorAxisMask_X;
            }

            if ((Length)position.Y != null)
            {
                pos.axisMask |= enManipulatorAxisMask.enManipulatorAxisMask_Y;
            }

            if ((Length)position.Z != null)
            {
                pos.axisMask |= enManipulatorAxisMask.enManipulatorAxisMask_Z;
            }

            if ((Angle)position.R != null)
            {
                pos.axisMask |= enManipulatorAxisMask.enManipulatorAxisMask_R;
            }

            ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).InsertToPosition(pos, true);
        }

        /// <summary>
        /// Gets the easylift position gathered from the points that were stored earlier. Every position also has a timestamp when it was stored.
        /// </summary>
        /// <returns>Collection that contains the easylift stored parking and alignment positions.</returns>
        public IDictionary<ManipulatorStoredPositions, Position> GetPositions()
        {
            IDictionary<ManipulatorStoredPositions, Position> positions = new Dictionary<ManipulatorStoredPositions, Position>();
            // A single struct is reused via ref, so values from the previous load may carry over
            // into fields that LoadPosition does not set.
            ManipulatorPosition manipulatorPosition = new ManipulatorPosition();
            // Reads one stored position for each align position enum value; the dictionary
            // therefore always has one entry per enum member.
            foreach (enManipulatorAlignPosition enumAlignPos in Enum.GetValues(typeof(enManipulatorAlignPosition)).Cast<enManipulatorAlignPosition>())
            {
                ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).LoadPosition(ref manipulatorPosition, enumAlignPos);
                Position positionWrapper = new Position { X = new Length(manipulatorPosition.x), Y = new Length(manipulatorPosition.y), Z = new Length(manipulatorPosition.z), R = new Angle(manipulatorPosition.r) };
                positions.Add(enumAlignPos, positionWrapper);
            }

            return positions;
        }

        /// <summary>
        /// Save the easylift align position to a hard drive.
        /// </summary>
        /// <param name="alignPosition">The easylift Align position.</param>
        public void SaveAlignmentPosition(ManipulatorAlignPosition alignPosition)
        {
            ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).SavePosition(alignPosition);
        }

        /// <summary>
        /// Gets the state of the manipulator functionality.
        /// </summary>
        /// <returns>Manipulator functionality state.</returns>
        public ManipulatorFunctionalityState GetState()
        {
            return ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).FunctionalityState;
        }

        /// <summary>
        /// Initializes the easylift.
        /// </summary>
        public void Initialize()
        {
            ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).InitializeManipulator();
        }

        /// <summary>
        /// Moves the easylift to a predefined position.
        /// </summary>
        /// <param name="pos">The position to move the easylift to.</param>
        /// <param name="coordinateSystem">Coordinate System used.</param>
        /// <param name="positioningMoveMode">Move mode, that indicates the meaning of the axises.</param>
        public void Move(Position pos, ManipulatorCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode)
        {
            ManipulatorPosition position = new ManipulatorPosition();
            // Compucentric compensation is turned off for a plain move and turned back on
            // afterwards, so the axes move independently.
            bool compstate = this.comprotation.ActualValue;
            if (compstate)
            {
                this.comprotation.ActualValue = false;
            }

            int mask = 0;
            // An axis without a value stays out of the mask and keeps its position; with no axes
            // set, the mask is 0.
            if (pos.HasX)
            {
                position.x = (double)pos.X;
                mask |= (int)enManipulatorAxisMask.enManipulatorAxisMask_X;
            }

            if (pos.HasY)
            {
                position.y = (double)pos.Y;
                mask |= (int)enManipulatorAxisMask.enManipulatorAxisMask_Y;
            }

            if (pos.HasZ)
            {
                position.z = (double)pos.Z;
                mask |= (int)enManipulatorAxisMask.enManipulatorAxisMask_Z;
            }

            if (pos.HasR)
            {
                position.r = (double)pos.R;
                mask |= (int)enManipulatorAxisMask.enManipulatorAxisMask_R;
            }

            position.axisMask = (enManipulatorAxisMask)mask;
            position.coordinateSystem = coordinateSystem;

            if (positioningMoveMode == PositioningMoveMode.Relative)
            {
                ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).MoveRelative(position, true);
            }
            else
            {
                ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).Move(position, true);
            }

            // The previous state is restored only when the move returns; if the move throws,
            // compensation stays off.
            if (compstate != this.comprotation.ActualValue)
            {
                this.comprotation.ActualValue = compstate;
            }
        }

        /// <summary>
        /// Rotates the easylift to the angle given in controlled by the compucentric rotation.
        /// </summary>
        /// <param name="rotationAngle">The angle to which the easylift should be rotated.</param>
        /// <param name="positioningMoveMode">Move mode, that indicates the meaning of the <paramref name="rotationAngle"/>.</param>
        internal void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            ManipulatorPosition position = new ManipulatorPosition();
            int mask = 0;
            bool compstate = this.comprotation.ActualValue;
            // Compensation is forced on so the rotation stays centred; the previous setting is
            // restored afterwards unless the move throws.
            if (!compstate)
            {
                // Activate compucentric rotation state for this new easylift type.
                this.comprotation.ActualValue = true;
            }

            position.r = (double)rotationAngle;
            mask |= (int)enManipulatorAxisMask.enManipulatorAxisMask_R;
            position.axisMask = (enManipulatorAxisMask)mask;
            // Only the R axis is set, always in stage coordinates, whatever coordinate system the
            // caller uses elsewhere.
            position.coordinateSystem = enManipulatorCoordinateSystem.enManipulatorCoordinateSystem_Stage;

            if (positioningMoveMode == PositioningMoveMode.Relative)
            {
                ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).MoveRelative(position, true);
            }
            else
            {
                ((Rendario.XT.Instrument.gen.IManipulator)this.OMObject).Move(position, true);
            }

            if (compstate != this.comprotation.ActualValue)
            {
                this.comprotation.ActualValue = compstate;
            }
        }

        #endregion Public Methods
    }
}
