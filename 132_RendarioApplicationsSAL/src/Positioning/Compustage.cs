/*
 * Stub ICompustagePositioning: Flip, Home and NeutralMillPosition throw NotSupportedException,
 * both link flags read false and ignore writes, and IsHomed is false.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    internal class Compustage : ICompustagePositioning
    {
        /// <summary>
        /// Both arguments are ignored; no state is kept.
        /// </summary>
        public Compustage(ISessionInformation sessionInformation, PositioningFunctionGroupBase functionGroup)
        {
        }


        #region ICompustagePositioning Members
        public void Flip()
        {
            throw new NotSupportedException();
        }

        public void Home()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes are discarded, so reading back after setting true still returns false.
        /// </summary>
        public bool IsZyLinkEnabled
        {
            set
			{
			}
            get { return false; }
        }

        public bool IsBetaLinkEnabled
        {
            set { }
            get { return false; }
        }

        public INeutralMillPosition NeutralMillPosition
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsHomed
        {
			get { return false; }
        }

        #endregion
    }
}
