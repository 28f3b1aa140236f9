/*
 * Field-width control item that starts at 10 µm within 1 pm to 1 mm, and whose controllability is
 * fixed at construction.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class HorizontalFieldWidth : ObjectModelControlItemFloat<Rendario.Common.Quantities.Length>, IHorizontalFieldWidth
	{
		public HorizontalFieldWidth( ISessionInformation sessionInfo, string objectModelObjectName )
			: base( sessionInfo, objectModelObjectName, new Length( 10e-6 ), new Limits<Length>( new Length( 1e-12 ), new Length( 1e-3 ) ) )
		{
			// Case-sensitive match: any object name containing InfraredBeam becomes uncontrollable
			// for the object's lifetime.
			isControllable = objectModelObjectName.Contains( "InfraredBeam" ) ? false : true;
		}

		private bool isControllable;

		public override bool IsControllable
		{
			get
			{
				return isControllable;
			}
		}
	}
}
