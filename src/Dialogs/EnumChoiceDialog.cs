/*
 * Two generic pick-list dialogs built on AlertDialog. EnumChoiceDialog lists every value of an
 * enum as single-choice items, pre-checks the current value and hands the tapped value to its
 * callback, closing in the same step. MultiChoiceDialog keeps a set of checked options that is
 * seeded from the constructor, updated on each checkbox toggle and passed to its callback as a
 * list when OK is pressed. Callback exceptions in both are sent to AppBootstrap.ErrorReporter.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using WelmeBex.Resources.General;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Utilities.Extensions;

namespace Dialogs
{
    internal class EnumChoiceDialog<T> where T : System.Enum
    {
        private readonly T[] options;
        private readonly T selected;
        private readonly string title;
        private readonly Action<T> onOptionChosen;

        internal EnumChoiceDialog(T selected, string title, Action<T> onOptionChosen)
        {
            if (onOptionChosen == null)
            {
                throw new ArgumentNullException(nameof(onOptionChosen));
            }

            // The array's order is the item order in the dialog, so an index the dialog reports
            // maps straight back into options.
            this.options = (T[])Enum.GetValues(typeof(T));
            this.onOptionChosen = onOptionChosen;
            // Only null falls back to the default prompt; an empty title is kept.
            this.title = title ?? Strings.SelectAnOptionText;
            this.selected = selected;
        }

        internal void Show3(Context context)
        {
            // Stays -1 when selected is not found, and Android then shows no item as checked.
            int selectedIndex = -1;
            for (int i = 0; i < options.Length; i++)
            {
                if (options[i].Equals(selected))
                {
                    selectedIndex = i;
                    break;
                }
            }

            // Each label comes from ConnectionTypes.EnumText.ToText for the value, in options
            // order.
            new AlertDialog.Builder(context)
                .SetTitle(title)
                .SetSingleChoiceItems(options.Select(t => ConnectionTypes.EnumText.ToText(t)).ToArray(), selectedIndex, ItemClicked)
                .Show()
                ;
        }

        /// <summary>
        /// A tap chooses right away; there is no OK button. The finally closes and disposes the
        /// dialog even when the callback throws, and that exception then reaches the outer catch.
        /// </summary>
        private void ItemClicked(object senderAlert, DialogClickEventArgs args)
        {
            try
            {
                var alertDialog = (AlertDialog)senderAlert;

                try
                {
                    int which = args.Which;
                    if (which >= 0 && which < options.Length)
                    {
                        onOptionChosen(options[which]);
                    }
                }
                finally
                {
                    alertDialog.Dismiss();
                    alertDialog.Dispose();
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.Report(ex);
            }
        }
    }

    internal class MultiChoiceDialog<T>
    {
        /// <summary>
        /// The current checked set. It is seeded from selected and changed on each toggle rather
        /// than on OK, so a later Show5 on the same instance starts from the toggles made, even
        /// after Cancel.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<T> List;
        private readonly System.Collections.Generic.List<T> options;
        private readonly string title;
        private readonly Action<System.Collections.Generic.List<T>> onOptionsChosen;

        internal MultiChoiceDialog(System.Collections.Generic.List<T> options, Action<System.Collections.Generic.List<T>> onOptionsChosen, string title = null, System.Collections.Generic.List<T> selected = null)
        {
            List = new System.Collections.Generic.HashSet<T>();

            this.options = options;
            this.onOptionsChosen = onOptionsChosen;
            this.title = title;

            if (selected != null)
            {
                foreach (var t in selected)
                {
                    List.Add(t);
                }
            }
        }

        internal void Show5(Activity context)
        {
            var builder = new AlertDialog.Builder(context).SetTitle(title);

            // Labels are each option's ToString. The check array is filled by looking up each set
            // member's index in options.
            var opts = options.Select(t => t.ToString()).ToArray();
            var slctd = new bool[opts.Length];

            foreach (var t in List)
            {
                slctd[options.IndexOf(t)] = true;
            }

            builder
                .SetMultiChoiceItems(opts, slctd, ItemClicked)
                .SetNegativeButton(Strings.CancelText, (Android.Content.IDialogInterfaceOnClickListener)null)
                .SetPositiveButton(Strings.OKText, OKClicked)
                .Show()
                .SetCanceledOnTouchOutside(false);
        }

        /// <summary>
        /// Ignores indexes outside options; otherwise it adds or removes the tapped option to match
        /// its new checked state.
        /// </summary>
        private void ItemClicked(object senderAlert, DialogMultiChoiceClickEventArgs args)
        {
            try
            {
                if (args.Which >= 0 && args.Which < options.Count)
                {
                    var option = options[args.Which];

                    if (args.IsChecked)
                    {
                        List.Add(option);
                    }
                    else
                    {
                        List.Remove(option);
                    }
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.Report(ex);
            }
        }

        private void OKClicked(object senderAlert, DialogClickEventArgs args)
        {
            try
            {
                // Passes a new list copied from the set, so later toggles don't change it; its
                // order follows the HashSet, not options.
                onOptionsChosen(List.ToList());
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.Report(ex);
            }
        }
    }
}
