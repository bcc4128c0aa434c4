using System;
using System.Collections.Generic;
using System.Linq;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.Tools
{
	public static class EnumNamesConverter
	{
		/// <summary>
		/// The name of every member of the settings' enums, and the value a setting reports for it:
		/// the name in lower case.
		/// </summary>
		public static readonly Dictionary<String, String> EnumRealValues =
			new[] { typeof(Placement), typeof(ShadowsType), typeof(PreloaderType), typeof(CornerStyle), typeof(Position) }
				.SelectMany(type => Enum.GetNames(type))
				.Distinct()
				.ToDictionary(name => name, name => name.ToLowerInvariant());
	}
}
