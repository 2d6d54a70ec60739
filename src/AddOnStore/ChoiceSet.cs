/*
 * Holds one group of IChoice items with a title, summary, optional footer and enabled and hidden
 * flags, all set at construction and exposed through read-only properties.
 */
using System.Collections.Generic;

namespace AddOnStore
{
  internal class ChoiceSet
  {
    private readonly string title;
    private readonly string summary;
    private readonly List<IChoice> items;
    private readonly string footer;
    private readonly bool isHidden;
    private readonly bool isEnabled;

    /// <summary>
    /// This overload leaves footer null, and isHidden defaults to false, so callers that omit it
    /// get a visible set.
    /// </summary>
    internal ChoiceSet(string title, string summary, List<IChoice> items, bool isEnabled, bool isHidden = false)
    {
      this.title = title;
      this.summary = summary;
      this.items = items;
      this.isEnabled = isEnabled;
      this.isHidden = isHidden;
    }

    /// <summary>
    /// Chains to the first constructor with isHidden fixed at false and then sets footer, so a set
    /// built with a footer is never hidden.
    /// </summary>
    internal ChoiceSet(string title, string summary, List<IChoice> items, bool isEnabled, string footer)
    : this(title, summary, items, isEnabled, false)
    {
      this.footer = footer;
    }

    internal string Title
    {
      get
      {
        return title;
      }
    }

    internal string Summary
    {
      get
      {
        return summary;
      }
    }

    /// <summary>
    /// Returns the same list the constructor received rather than a copy, so later changes to it by
    /// either side show up here.
    /// </summary>
    internal List<IChoice> Items
    {
      get
      {
        return items;
      }
    }

    internal string Footer
    {
      get
      {
        return footer;
      }
    }

    internal bool IsHidden
    {
      get
      {
        return isHidden;
      }
    }

    internal bool IsEnabled
    {
      get
      {
        return isEnabled;
      }
    }
  }
}
