/*
 * Renders a list of DetailItem rows, each with a name, a value, an optional tag line and a delete
 * button, and lets the user delete a row after a yes/no confirmation. GetView binds a row, stores
 * the row's position on its delete button and registers the adapter itself as the button's click
 * listener. OnClick reads that position back and finds the item. On confirmation it removes the
 * item from the base adapter and from the list reference kept here, raises ItemRemoved and
 * redraws.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using UiComponents;
using Dialogs;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Resources.General;

namespace App.Dialogs.Adapters
{
	[ComponentName("nvda")]
	internal class NameValueListAdapter : ArrayAdapter<DetailItem>, global::Android.Views.View.IOnClickListener
    {
        /// <summary>
        /// Kept separately from the base adapter; GetView and OnClick index into it by position, so
        /// it must stay in step with the base adapter's items.
        /// </summary>
        private IList<DetailItem> ixtaVelLicenses;

        private Context localContext;

        internal NameValueListAdapter(Context context, int textViewResourceId, IList<DetailItem> objects) : base(context, textViewResourceId, objects)
        {
            localContext = context;
            this.ixtaVelLicenses = objects;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View v = convertView;

            // A position outside the list returns convertView unchanged, which may be null, rather
            // than throwing.
            if ((position >= 0) && (position < ixtaVelLicenses.Count))
            {
                // A recycled row is reused as is and only a null convertView is inflated, so every
                // field below must be reset on each bind.
                if (v == null)
                {
                    LayoutInflater vi = (LayoutInflater)(object)Context.GetSystemService(Context.LayoutInflaterService);
                    v = vi.Inflate(2131427495, null);
                }

                DetailItem nameValue = ixtaVelLicenses[position];

                TextView licenseInformationTextView = (TextView)v.FindViewById<TextView>(2131230970);
                if (licenseInformationTextView != null)
                {
                    licenseInformationTextView.Text = nameValue.Name;
                }

                TextView valueTextView = (TextView)v.FindViewById<TextView>(2131230972);
                if (valueTextView != null)
                {
                    valueTextView.Text = nameValue.Value;
                }

                TextView featureDetailsTextView = (TextView)v.FindViewById<TextView>(2131230971);
                if (featureDetailsTextView != null)
                {
                    // Only a TaggedDetailItem with a non-empty Tag shows the third line; anything
                    // else clears and hides it, so a recycled row never keeps an earlier item's
                    // tag.
                    if (nameValue is TaggedDetailItem taggedItem && !String.IsNullOrEmpty(taggedItem.Tag))
                    {
                        featureDetailsTextView.Text = taggedItem.Tag;
                        featureDetailsTextView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        featureDetailsTextView.Text = string.Empty;
                        featureDetailsTextView.Visibility = ViewStates.Gone;
                    }
                }

                Button deleteButton = v.FindViewById<Button>(2131230969);
                // The position is wrapped because a view Tag must be a Java object, and it is
                // rewritten on every bind because rows are recycled; OnClick unwraps it to find
                // the item.
                deleteButton.Tag = new JavaObjectWrapper<int>(position);
                deleteButton.SetOnClickListener(this);
            }

            return v;
        }

        public void OnClick(View v)
        {
            try
            {
                // A failed cast or an index that is out of range lands in the outer catch and is
                // reported instead of escaping the click handler.
                int selectedIndex = ((JavaObjectWrapper<int>)((Button)v).Tag).Value;
                DetailItem nameValue = ixtaVelLicenses[selectedIndex];
                string message = string.Format(Strings.ConfirmDeleteItemFormatString, nameValue.Name);
                // The item is captured before the dialog opens, so the removal acts on that item
                // even if positions shift before the user answers.
                DialogHelper.ShowYesNoDialog(localContext, message, Strings.DeleteText, (sender, args) =>
                {
                    try
                    {
                        // Only the positive button deletes; any other answer leaves both lists
                        // untouched.
                        if (args.Which == (int)global::Android.Content.DialogButtonType.Positive)
                        {
                            // The item is dropped from the base adapter and the held list before
                            // ItemRemoved fires, so listeners and the redraw both see the
                            // shortened data.
                            Remove(nameValue);
                            ixtaVelLicenses.Remove(nameValue);
                            ItemRemoved?.Invoke(this, new NameValueRowEventArgs(nameValue));
                            NotifyDataSetChanged();
                        }
                    }
                    catch (Exception eventException)
                    {
                        AppBootstrap.ErrorReporter.Error(eventException);
                    }
                });
            }
            catch (Exception eventException)
            {
                AppBootstrap.ErrorReporter.Error(eventException);
            }
        }

        internal event EventHandler<NameValueRowEventArgs> ItemRemoved;
    }

    /// <summary>
    /// Carries the removed DetailItem to ItemRemoved subscribers.
    /// </summary>
    internal class NameValueRowEventArgs : EventArgs
    {
        private readonly DetailItem _deletedLicense;

        public NameValueRowEventArgs(DetailItem nameValueRow)
        {
            _deletedLicense = nameValueRow;
        }

        public DetailItem NameValueRow { get => _deletedLicense; }
    }
}
