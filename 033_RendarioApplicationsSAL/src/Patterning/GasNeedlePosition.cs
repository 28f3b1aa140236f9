/*
 * Reports the gas needle position as never available: IsAvailable returns false without consulting
 * the stored patterning interfaces provider.
 */
using Rendario.Applications.SAL.Patterning;


namespace Rendario.Applications.SAL.Patterning
{
	internal class GasNeedlePosition : IIsAvailable,IGasNeedlePosition
	{
		private readonly PatterningInterfacesProvider patterningInterfacesProvider;
	

		public GasNeedlePosition(PatterningInterfacesProvider patterningInterfacesProvider)
		{
			this.patterningInterfacesProvider = patterningInterfacesProvider;
		}

		public bool IsAvailable
        {
            get 
			{
				return false;
			}
        }
    }
}
