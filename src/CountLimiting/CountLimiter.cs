/*
 * Counts Increment calls and throws ExtensionException once Count exceeds Limit; with Limit 3, the
 * fourth call throws.
 */
using Exceptions;
using ModeEnums;

namespace CountLimiting
{
	internal class CountLimiter
	{
		public int Limit;
		public int Count;
		
		public CountLimiter( int in_max )
		{
			this.Limit = in_max;
			this.Count = 0;
		}
		
		public void Increment()
		{
			Count++;
			if( Count > Limit )
			{
				throw new ExtensionException( ModeKind.Quaternary );
			}
		}
	}
}
