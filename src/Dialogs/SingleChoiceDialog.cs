/*
 * Shows a list of strings as single-choice items, pre-checks the one equal to selected and passes
 * the tapped string to the callback, closing the dialog in the same step. It mirrors
 * EnumChoiceDialog for plain strings.
 */
using Android.App;
using Android.Content;
using WelmeBex.Resources.General;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Utilities.Extensions;
using System;

namespace Dialogs
{
    internal class SingleChoiceDialog
    {
        private readonly string[] options;
        private readonly string selected;
        private readonly string title;
        private readonly Action<string> onOptionChosen;

        /// <summary>
        /// Both options and the callback are required; a null title falls back to the default
        /// prompt.
        /// </summary>
        internal SingleChoiceDialog(string[] options, string selected, string title, Action<string> onOptionChosen)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            if (onOptionChosen == null)
            {
                throw new ArgumentNullException(nameof(onOptionChosen));
            }

            this.options = options;
            this.onOptionChosen = onOptionChosen;
            this.title = title ?? Strings.SelectAnOptionText;
            this.selected = selected;
        }

        internal void Show4(Context context)
        {
            int selectedIndex = -1;
            for (int i = 0; i < options.Length; i++)
            {
                // String == compares by value, so an equal but separate string still matches; when
                // options repeat, the first match wins.
                if (options[i] == selected)
                {
                    selectedIndex = i;
                    break;
                }
            }

            new AlertDialog.Builder(context)
                .SetTitle(title)
                .SetSingleChoiceItems(options, selectedIndex, ItemClicked)
                .Show()
                ;
        }

        /// <summary>
        /// A tap outside the range runs no callback but still closes the dialog. The finally
        /// dismisses and disposes it even when the callback throws, and the outer catch then
        /// reports that exception.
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
}
