namespace Calvobex.GoogleMap.Extensions
{ 
	public static class HexStringExtensions
	{
		/// <summary>
		/// 16진수 형식 2자리 문자로
		/// </summary>
		public static string ToHex2String(this byte value)
		{
			// Upper case, padded to two digits. For example, 10 gives "0A".
			return value.ToString("X2");
		}


		/// <summary>
		/// 16진수 형식 8자리 문자로
		/// </summary>
		public static string ToHex8String(this int value)
		{
			// Negative values show their two's-complement bits. For example, -1 gives "FFFFFFFF".
			return value.ToString("X8");
		}
	}
}
