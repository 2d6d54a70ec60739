/*
 * Builds the list of version choices, in the same way as the revision choices but with three
 * feature texts. Every choice gets its name from one shared format string. BuildList can put a
 * default entry first, built with the parameterless constructor and named with fixed text in place
 * of a number. After it come numbered versions, highest first.
 */
using System.Collections.Generic;

using App;

namespace AddOnStore
{
  internal class VersionChoice : IChoice
  {
    private static readonly string firstFeature;
    private static readonly string secondFeature;
    private static readonly string thirdFeature;
    private static readonly string nameFormat;

    internal VersionChoice(int version)
    : base(BuildName(version), version, new [] { firstFeature, secondFeature, thirdFeature })
    {
    }

    internal VersionChoice()
    : base(BuildName(-1), ProductTextCache.BZF, ProductTextCache.BZg, new [] { firstFeature, secondFeature, thirdFeature })
    {
    }

    /// <summary>
    /// A version of -1 takes the default name with fixed text; any other value, including other
    /// negative numbers, is put into the format as a number.
    /// </summary>
    private static string BuildName(int version)
    {
      if(version == -1)
      {
        return string.Format(nameFormat, ProductTextCache.BZI, StringTable.TextAt540Len6());
      }
      else
      {
        return string.Format(nameFormat, ProductTextCache.BZI, version);
      }
    }

    internal static List<IChoice> BuildList(int minVersion, int maxVersion, bool includeDefault)
    {
      List<IChoice> choices = new List<IChoice>();
      if(includeDefault)
      {
        choices.Add(new VersionChoice());
      }
      // Counts down and includes both ends: min 1 and max 3 give 3, 2, 1. A min greater than max
      // adds no numbered entries.
      for(int version = maxVersion; version >= minVersion; version--)
      {
        choices.Add(new VersionChoice(version));
      }
      return choices;
    }

    /// <summary>
    /// Sets the static texts before any constructor's base call reads them.
    /// </summary>
    static VersionChoice()
    {
      firstFeature = (string)StringTable.TextAt6044Len12();
      secondFeature = (string)StringTable.TextAt8980Len10();
      thirdFeature = (string)StringTable.TextAt8994Len10();
      nameFormat = (string)StringTable.TextAt36708Len28();
    }
  }
}
