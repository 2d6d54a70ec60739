using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using App;
using Dialogs;

namespace WelmeBex.Mobile.Applications
{
   /// <summary>
   /// A [<see cref="Fragment"/> enhanced to allow the persistence of application state on fragment lifecycle events, 
   /// with a generic base type.
   /// </summary>
   /// <typeparam name="T">The type of the data to be persisted</typeparam>
   public abstract class StatefulListFragment<T> : BaseListFragment
   {
      /// <summary>
      /// Set by subclasses; this base class never reads or assigns it.
      /// </summary>
      protected TextView titleView;
        
      /// <summary>
      /// Returning null skips saving, so nothing is put in the bundle.
      /// </summary>
      protected abstract T GetState();

      /// <summary>
      /// Called inside the wrapper element opened by OnSaveInstanceState; write only children and
      /// close every element opened here.
      /// </summary>
      protected abstract void WriteState(T state, XmlWriter writer, CultureInfo culture);

      /// <summary>
      /// Receives the wrapper element written on save; values use the invariant culture so they
      /// parse the same under any locale.
      /// </summary>
      protected abstract void ReadState(XmlNode stateData, CultureInfo culture);

      /// <summary>
      /// Called when the activity is starting.
      /// </summary>
      /// <param name="savedInstanceState">If the fragment is being re-created from a previous saved state, this is the state.</param>
      public override void OnCreate(Bundle savedInstanceState)
      {
         base.OnCreate(savedInstanceState);

                // Null on a fresh start, so there is nothing to restore.
                if (savedInstanceState is not null)
                {
                    try
                    {
                        // Must use the same key as OnSaveInstanceState, or restore always finds no
                        // data.
                        byte[] data = savedInstanceState.GetByteArray(StringTable.StateDataKey());
                        // Nothing was saved when GetState returned null, so an absent or empty
                        // array is normal.
                        if (data is null || data.Length <= 0)
                            return;

                        using MemoryStream memStream = new MemoryStream(data, false);
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.Load(memStream);
                        // The writer emits no XML declaration, so the first child is the wrapper
                        // element.
                        ReadState(xmlDocument.FirstChild, CultureInfo.InvariantCulture);
                    }
                    catch (Exception e)
                    {
                        // A corrupt or unreadable blob is reported and dropped; the fragment still
                        // starts, without restored state.
                        AppBootstrap.ErrorReporter.Report(e);
                    }
                }
            }

      /// <summary>
      /// Called to retrieve per-instance state from an fragment before being killed so that the state can be restored in
      /// <see cref="M:WelmeBex.Mobile.Applications.StatefulListFragment`1.OnCreate(Android.OS.Bundle)" />.
      /// </summary>
      /// <param name="outState">Bundle in which to place your saved state.</param>
      public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            try
            {
                // GetState and WriteState failures are caught below, so saving never breaks the
                // lifecycle call.
                T state = GetState();
                if(state is not null)
                {
                    using MemoryStream memStream = new MemoryStream();
                    // The writer must be disposed before ToArray, or buffered bytes are missing
                    // from the array.
                    using (XmlTextWriter writer = new XmlTextWriter(memStream, Encoding.UTF8))
                    {
                        writer.Indentation = 0;
                        writer.WriteStartElement(StringTable.ReadText4Len2());
                        WriteState(state, writer, CultureInfo.InvariantCulture);
                        writer.WriteEndElement();
                    }
                    outState.PutByteArray(StringTable.StateDataKey(), memStream.ToArray());
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }
      }
}
