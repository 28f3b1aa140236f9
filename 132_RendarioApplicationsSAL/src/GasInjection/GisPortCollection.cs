/*
 * A plain list of ports with no members of its own.
 */
using System.Collections.Generic;

namespace Rendario.Applications.SAL.GasInjection
{
	internal class GisPortCollection : List<IGisPort>
	{
	}
}
