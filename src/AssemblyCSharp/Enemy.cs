/*
 * Declares an empty Enemy class in its own namespace, with no state.
 */
namespace AssemblyCSharp
{
	public class Enemy
	{
		public Enemy()
		{
		}
	}
}
