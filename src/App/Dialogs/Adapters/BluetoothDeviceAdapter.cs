/*
 * Lists Bluetooth devices as single-choice radio rows and remembers which one the user tapped.
 * GetView binds a row for each in-range position, reusing a recycled view when its Tag already
 * holds this adapter's row holder and inflating a fresh row otherwise. A tap on a row's layout
 * stores that row's device as the selection, runs the callback given at construction, and
 * refreshes the list so every radio redraws against the new selection. UpdateItems swaps the list
 * that Count and GetView read.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Bluetooth;
using UiComponents;

namespace App.Dialogs.Adapters
{
    [ComponentName("bpmsa")]
    internal class BluetoothDeviceAdapter : ArrayAdapter<BluetoothDevice>
    {

        /// <summary>
        /// Count and GetView read this list; UpdateItems replaces it, while the base adapter keeps
        /// the list passed to its constructor.
        /// </summary>
        IList<BluetoothDevice> itemList = null;
        BluetoothDevice _selectedDevice = null;
        /// <summary>
        /// The callback gets no arguments; the chosen device is read from SelectedDevice.
        /// </summary>
        Action HandleDeviceSelectedAction = null;

        /// <summary>
        /// Set only by the row click handler, so it stays null until the first tap.
        /// </summary>
        internal BluetoothDevice SelectedDevice
        {
            get { return _selectedDevice; }
            private set { _selectedDevice = value; }
        }

        public override int Count
        {
            get
            {
                return itemList.Count;
            }
        }

        public BluetoothDeviceAdapter(Android.Content.Context context, IList<BluetoothDevice> items, Action handleDeviceSelectedAction)
            : base(context, 2131427494, items)
        {
            this.itemList = items;
            this.HandleDeviceSelectedAction = handleDeviceSelectedAction; 
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
                // Dropping the callback keeps a late click from invoking it; any exception during
                // disposal is reported instead of thrown.
                HandleDeviceSelectedAction = null;
            }
            catch (Exception err)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.Report(err);
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            // Out-of-range positions return convertView unchanged, which may be null.
            if (position >= 0 && position < itemList.Count)
            {
                row = BindRowView(convertView, itemList[position]);
            }
            return row;
        }
		

        protected View BindRowView(View convertView, BluetoothDevice ida)
        {
			View row = convertView;
            BluetoothPairingSelectorRowViewHolder ts = null;
            
			// Reuse happens only when the Tag is this adapter's holder; any other recycled view is
			// ignored and a new row is inflated.
			if (row != null && row.Tag is BluetoothPairingSelectorRowViewHolder)
			{
                ts = (BluetoothPairingSelectorRowViewHolder)row.Tag;
			}
			else
			{
				LayoutInflater inflater = (LayoutInflater)this.Context.GetSystemService(StringTable.TextAt44522Len30());
				row = inflater.Inflate(2131427360, null);
                ts = new BluetoothPairingSelectorRowViewHolder();
                ts.Radio = row.FindViewById<RadioButton>(2131230734);
                row.Tag = ts;
                LinearLayout ll = row.FindViewById<LinearLayout>(2131230733);
                ll.Tag = ts;
                // The handler is attached only when a row is first inflated, so recycling never
                // stacks extra handlers; the layout shares the row's holder, so a tap reaches
                // whichever device was bound last.
                ll.Click += BtnStepSelected_Click;
            }

            ts.Device = ida;
            // A device without a name shows its address instead.
            ts.Radio.Text = ida.Name ?? ida.Address;
            // Compared by Address rather than by reference, so a newly obtained BluetoothDevice
            // object with the same address still shows as checked.
            ts.Radio.Checked = (SelectedDevice != null && SelectedDevice.Address == ida.Address);
			return row;
		}

        private void BtnStepSelected_Click(object sender, EventArgs e)
        {
            try
            {
                LinearLayout ll = sender as LinearLayout;
                if (ll != null)
                {
                    BluetoothPairingSelectorRowViewHolder ts = ll.Tag as BluetoothPairingSelectorRowViewHolder;
                    if (ts != null)
                    {
                        // A holder whose Device is null clears the selection without running the
                        // callback, but the list still refreshes.
                        SelectedDevice = ts.Device;
                        if (SelectedDevice != null)
                        {
                            HandleDeviceSelectedAction?.Invoke();
                        }
                        // Rebinding every visible row is what unchecks the previously selected
                        // radio.
                        NotifyDataSetChanged();
                    }
                }
            }
            catch (Exception err)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.Report(err);
            }
        }

        internal void UpdateItems(List<BluetoothDevice> newItems)
        {
            this.itemList = newItems;
            NotifyDataSetChanged();
        }

        private class BluetoothPairingSelectorRowViewHolder : Java.Lang.Object
        {
            private RadioButton _radio = null;
            private BluetoothDevice _device = null;
            internal RadioButton Radio
            {
                get { return _radio; }
                set { _radio = value; }
            }
            internal BluetoothDevice Device
            {
                get { return _device; }
                set{_device = value;}

            }
        }

    }
}
