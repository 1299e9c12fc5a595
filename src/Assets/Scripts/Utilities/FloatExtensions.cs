using System.Globalization;

namespace AVExtensions
{
	// Float parsing that does not depend on the device's language.
	public static class FloatExtensions
	{
		// Reads "1.5" and "1,5" alike; an empty string is 0.
		public static float FloatForeignCharacterParse(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return 0f;
			}
			return float.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
