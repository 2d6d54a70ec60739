/*
 * Renders test results into rows of one shared layout, choosing how to bind by the item's runtime
 * type. CreateRowView handles TidO2Result items and TestResult items, each with its own holder
 * class kept in the row's Tag, and returns convertView unchanged for any other item. Both paths
 * fill title, score, passed, failed, comment and icon, skipping any view the layout lacks; they
 * differ in which getters supply the text and in how the icon is chosen. The grouping flag fixed
 * at construction decides what a TestResult title shows.
 */
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using UiComponents;

namespace App.Dialogs.Adapters
{

    [ComponentName("tra")]
    internal class TestResultAdapter : HeaderAwareAdapter
    {
        /// <summary>
        /// True shows each TestResult's label as its title, false shows its component; TidO2Result
        /// rows ignore it.
        /// </summary>
        readonly bool _groupByComponent = false;

        /// <summary>
        /// Defaults the grouping flag to true, so TestResult titles come from GetLabel.
        /// </summary>
        public TestResultAdapter(Android.Content.Context context, int textViewResourceId, IList<object> items) : this(context, textViewResourceId, items, true)
        {
        }
        public TestResultAdapter(Android.Content.Context context, int textViewResourceId, IList<object> items, bool groupByComponent) : base(context, textViewResourceId, items)
        {
            _groupByComponent = groupByComponent;
        }

        protected override View CreateRowView(View convertView, object item)
        {
            View row = convertView;
            
            // TidO2Result is tested before TestResult, so an item that is both takes this path.
            if (item is ConnectionTypes.TidO2Result)
            {
                ConnectionTypes.TidO2Result tr = (ConnectionTypes.TidO2Result)item;

                TIDResultO2ViewHolder vh = null;

		        // A row recycled from the TestResult path carries the other holder type, fails
		        // this check and is re-inflated, even though the layout is the same.
		        if (row != null && row.Tag is TIDResultO2ViewHolder)
		        {
                    vh = (TIDResultO2ViewHolder)row.Tag;
		        }
		        else
		        {
			        LayoutInflater inflater = (LayoutInflater)this.Context.GetSystemService(StringTable.TextAt44522Len30());
			        row = inflater.Inflate(Resource.Layout.test_result_row, null);
                    vh = new TIDResultO2ViewHolder();

                    // FindViewById yields null for an id the inflated layout does not contain; the
                    // null checks below let the row bind whichever views exist.
                    vh.Title = row.FindViewById<TextView>(Resource.Id.test_result_title);
                    vh.Score = row.FindViewById<TextView>(Resource.Id.test_result_score);
                    vh.Passed = row.FindViewById<TextView>(Resource.Id.test_result_passed);
                    vh.Failed = row.FindViewById<TextView>(Resource.Id.test_result_failed);
                    vh.Comment = row.FindViewById<TextView>(Resource.Id.test_result_comment);
                    vh.Icon = row.FindViewById<ImageView>(Resource.Id.test_result_icon);

			        row.Tag = vh;
		        }

                // Every text in the row is white except a failing score.
                Android.Graphics.Color fgColor = Android.Graphics.Color.White ;

                if ( vh.Title != null ) 
                {
                    vh.Title.Text = tr.GetTitle();
                    vh.Title.SetTextColor(fgColor);
                }

                if (vh.Score != null)
                {

                    vh.Score.Text = tr.GetScore().ToString();
                    // A failing score is drawn red at alpha 220 of 255, slightly translucent; a
                    // passing one stays white.
                    if (tr.IsPassed())
                    {
                        vh.Score.SetTextColor(fgColor);
                    }
                    else
                    {
                        vh.Score.SetTextColor(Android.Graphics.Color.Argb(220, 255, 0, 0));
                    }
                }

                if (vh.Passed != null)
                {
                    // Counts arrive as numbers and are turned to text here, whereas the TestResult
                    // path asks for ready-made text.
                    vh.Passed.Text = tr.GetPassedCount().ToString();
                    vh.Passed.SetTextColor(fgColor);
                }

                if (vh.Failed != null)
                {
                    vh.Failed.Text = tr.GetFailedCount().ToString();
                    vh.Failed.SetTextColor(fgColor);
                }

                if (vh.Comment != null)
                {
                    // A null or empty comment falls back to a fixed string-table text, so a
                    // recycled row never keeps the previous item's comment.
                    if (string.IsNullOrEmpty(tr.GetComment()))
                    {
                        vh.Comment.Text = StringTable.ReadText44788Len6();
                    }
                    else{
                        vh.Comment.Text = tr.GetComment();
                    }
                    vh.Comment.SetTextColor(fgColor);
                }

                if (vh.Icon != null)
                {
                    // This path has no not-available state: the icon is either passed or failed.
                    if (tr.IsPassed())
                    {
                        vh.Icon.SetImageResource(Resource.Drawable.test_passed);
                    }
                    else
                    {
                        vh.Icon.SetImageResource(Resource.Drawable.test_failed);
                    }
                }
            }
            else if (item is ConnectionTypes.TestResult)
            {
                ConnectionTypes.TestResult tr = (ConnectionTypes.TestResult)item;

                TestResultViewHolder vh = null;

		        if (row != null && row.Tag is TestResultViewHolder)
		        {
                    vh = (TestResultViewHolder)row.Tag;
		        }
		        else
		        {
			        LayoutInflater inflater = (LayoutInflater)this.Context.GetSystemService(StringTable.TextAt44522Len30());
			        row = inflater.Inflate(Resource.Layout.test_result_row, null);
                    vh = new TestResultViewHolder();

                    vh.Title = row.FindViewById<TextView>(Resource.Id.test_result_title);
                    vh.Score = row.FindViewById<TextView>(Resource.Id.test_result_score);
                    vh.Passed = row.FindViewById<TextView>(Resource.Id.test_result_passed);
                    vh.Failed = row.FindViewById<TextView>(Resource.Id.test_result_failed);
                    vh.Comment = row.FindViewById<TextView>(Resource.Id.test_result_comment);
                    vh.Icon = row.FindViewById<ImageView>(Resource.Id.test_result_icon);

			        row.Tag = vh;
		        }

                Android.Graphics.Color fgColor = Android.Graphics.Color.White;

                if (vh.Title != null) 
                {

                    // With the default flag set the label is shown; otherwise the component name
                    // is.
                    if (_groupByComponent)
                    {
                        vh.Title.Text = tr.GetLabel();
                    }
                    else
                    {
                        vh.Title.Text = tr.GetComponent();
                    }
                    vh.Title.SetTextColor(fgColor);
                }

                if (vh.Score != null)
                {
                    vh.Score.Text = tr.GetScore().ToString();
                    if (tr.HasPassed())
                    {
                        vh.Score.SetTextColor(fgColor);
                    }
                    else
                    {
                        vh.Score.SetTextColor(Android.Graphics.Color.Argb(220, 255, 0, 0));
                    }
                }

                if (vh.Passed != null)
                {
                    // Passed and failed cells take preformatted text from the result, not counts.
                    vh.Passed.Text = tr.GetPassedText();
                    vh.Passed.SetTextColor(fgColor);
                }

                if (vh.Failed != null)
                {
                    vh.Failed.Text = tr.GetFailedText();
                    vh.Failed.SetTextColor(fgColor);
                }

                if (vh.Comment != null)
                {
                    // Same fallback as the other path: an empty comment is replaced rather than
                    // left blank.
                    if (string.IsNullOrEmpty(tr.GetComment()))
                    {
                        vh.Comment.Text = StringTable.ReadText44788Len6();
                    }
                    else
                    {
                        vh.Comment.Text = tr.GetComment();
                    }
                    vh.Comment.SetTextColor(fgColor);
                }

                if (vh.Icon != null)
                {
                    // A TestResultO2 whose test is not available shows the not-available icon even
                    // if HasPassed is true, because this check comes first; its score colour still
                    // follows HasPassed.
                    if (tr is ConnectionTypes.TestResultO2 && !((ConnectionTypes.TestResultO2)tr).IsTestAvailable())
                    {
                        vh.Icon.SetImageResource(Resource.Drawable.test_not_available);
                    }
                    else if (tr.HasPassed())
                    {
                        vh.Icon.SetImageResource(Resource.Drawable.test_passed);
                    }
                    else
                    {
                        vh.Icon.SetImageResource(Resource.Drawable.test_failed);
                    }
                }

            }

            // Either a bound row or, for an unhandled item type, whatever convertView was passed
            // in, possibly null.
            return row;
        }

        /// <summary>
        /// Kept as a separate type from TestResultViewHolder although their members match, so the
        /// Tag type check can tell which path built a recycled row; deriving from Java.Lang.Object
        /// lets it be stored in View.Tag.
        /// </summary>
        private class TIDResultO2ViewHolder : Java.Lang.Object
        {
            private TextView _title = null;
            private TextView _score = null;
            private TextView _passed = null;
            private TextView _failed = null;
            private TextView _comment = null;
            private ImageView _icon = null;

            internal TextView Title
            {
                get { return _title; }
                set { _title = value; }
            }

            internal TextView Score
            {
                get { return _score; }
                set { _score = value; }
            }

            internal TextView Passed
            {
                get { return _passed; }
                set { _passed = value; }
            }

            internal TextView Failed
            {
                get { return _failed; }
                set { _failed = value; }
            }

            internal TextView Comment
            {
                get { return _comment; }
                set { _comment = value; }
            }

            internal ImageView Icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
        }

        /// <summary>
        /// Holder for rows bound from TestResult items; its type, not its members, is what
        /// distinguishes it from the TidO2Result holder.
        /// </summary>
        private class TestResultViewHolder : Java.Lang.Object
        {
            private TextView _title = null;
            private TextView _score = null;
            private TextView _passed = null;
            private TextView _failed = null;
            private TextView _comment = null;
            private ImageView _icon = null;

            internal TextView Title
            {
                get { return _title; }
                set { _title = value; }
            }

            internal TextView Score
            {
                get { return _score; }
                set { _score = value; }
            }

            internal TextView Passed
            {
                get { return _passed; }
                set { _passed = value; }
            }

            internal TextView Failed
            {
                get { return _failed; }
                set { _failed = value; }
            }

            internal TextView Comment
            {
                get { return _comment; }
                set { _comment = value; }
            }

            internal ImageView Icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
        }
    }
}
