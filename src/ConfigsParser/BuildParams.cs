/*
 * Takes a per-instance snapshot of the static values in BuildParamsInside at construction time, so
 * later changes to those statics do not reach an existing BuildParams.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace ConfigsParser
{
	public class BuildParams
	{ // The class which holds a copy of the common build parameters
		public string bundle;
		public string innerID;
		public string platform;
		public string[] language;
		public string payment;
		public bool unlock;
		public bool hasBanner;
		public string build_type;
		public bool _loaded;

		public BuildParams()
		{
			bundle = BuildParamsInside.bundle;
			innerID = BuildParamsInside.innerID;
			platform = BuildParamsInside.platform;
			// The language array is copied into a new array rather than shared, and a null or
			// empty source becomes an empty array, so language is never null after construction.
			if (BuildParamsInside.language != null && BuildParamsInside.language.Length > 0)
			{
				language = new string[BuildParamsInside.language.Length];
				BuildParamsInside.language.CopyTo(language, 0);
			}
			else
			{
				language = new string[] { };
			}

			payment = BuildParamsInside.payment;
			unlock = BuildParamsInside.unlock;
			hasBanner = BuildParamsInside.hasBanner;
			build_type = BuildParamsInside.build_type;
			_loaded = BuildParamsInside._loaded;
		}
	}
}
