/*
 * A fixed set of 32767 bits that keeps a running count of set bits, so cardinality needs no scan.
 */
namespace Velvario.ZENBETRO.scheduling
{
	
	public class MyBitSet
	{
		
		private System.Collections.BitArray bits;
		
		private int _cardinality;
		
		public MyBitSet()
		{
			bits = new System.Collections.BitArray(32767);
			_cardinality = 0;
		}
		
		public void  set(int bit)
		{
			// Negative indices are ignored, but indices of 32767 or more still reach BitArray and
			// throw.
			if (bit < 0)
				return ;
			if (!bits.Get(bit))
			{
				// The count changes only when a bit actually flips, so setting a bit twice counts
				// it once.
				_cardinality++;
				bits.Set(bit, true);
			}
		}
		
		public void  unset(int bit)
		{
			if (bit < 0)
				return ;
			if (bits.Get(bit))
			{
				_cardinality--;
				bits.Set(bit, false);
			}
		}
		
		public bool  get(int bit)
		{
			if (bit < 0)
				return false;
			return bits.Get(bit);
		}
		
		public int cardinality
		{
			get
			{
				return _cardinality;
			}
			
		}
		
		public void  clear()
		{
			bits.SetAll(false);
			_cardinality = 0;
		}
	}
}
