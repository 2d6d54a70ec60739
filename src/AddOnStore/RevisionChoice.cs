/*
 * Builds the list of revision choices that a ChoiceSet can hold. Each choice shares the same two
 * feature texts, and its name comes from one shared format string. BuildList puts an optional
 * default entry first, then one choice for each revision from highest to lowest.
 */
using System.Collections.Generic;

using App;

namespace AddOnStore
{
  internal class RevisionChoice : IChoice
  {
    private static readonly string firstFeature;
    private static readonly string secondFeature;
    private static readonly string nameFormat;

    internal RevisionChoice(int revision)
    : base(BuildName(revision), revision, new [] { firstFeature, secondFeature })
    {
    }

    internal RevisionChoice()
    : base(BuildName(-1), ProductTextCache.BZE, ProductTextCache.BZf, new [] { firstFeature, secondFeature })
    {
    }

    private static string BuildName(int revision)
    {
      // -1 marks the default entry, so its name uses fixed text where the other entries show the
      // number.
      if(revision == -1)
      {
        return string.Format(nameFormat, ProductTextCache.BZI, StringTable.TextAt540Len6());
      }
      else
      {
        return string.Format(nameFormat, ProductTextCache.BZI, revision);
      }
    }

    internal static List<IChoice> BuildList(int minRevision, int maxRevision, bool includeDefault)
    {
      List<IChoice> choices = new List<IChoice>();
      if(includeDefault)
      {
        choices.Add(new RevisionChoice());
      }
      // Counts down and includes both ends: min 3 and max 5 give 5, 4, 3. If min is greater than
      // max, only the optional default is added.
      for(int revision = maxRevision; revision >= minRevision; revision--)
      {
        choices.Add(new RevisionChoice(revision));
      }
      return choices;
    }

    /// <summary>
    /// Runs before the first instance is built, so the feature texts and format used in the base
    /// calls are already set.
    /// </summary>
    static RevisionChoice()
    {
      firstFeature = (string)StringTable.TextAt4368Len12();
      secondFeature = (string)StringTable.TextAt7700Len16();
      nameFormat = (string)StringTable.TextAt34972Len28();
    }
  }
}
