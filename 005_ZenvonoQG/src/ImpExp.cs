using System;

namespace Zenvono.QG 
{
	/// <summary>
	/// Import/export formatting codes.
	/// </summary>
	public class ImpExp 
	{
		/// <summary>
		/// Quote-style codes for Misc.format_string: DR doubles every single quote in the text.
		/// </summary>
		public class Quote 
		{
			public const byte DR = 1;
		}
	}
}
