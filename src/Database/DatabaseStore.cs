/*
 * Wraps an SQLite connection for the store at a given path. Construction opens the connection at
 * once, and the Dispose pattern releases it either on an explicit call or from the finalizer.
 * Static text used by the class is loaded once from the embedded payload holder when the type is
 * first touched.
 */
using System;
using SQLite;
namespace Database
{
    public partial class DatabaseStore : DatabaseStoreBase, IDisposable
    {
        private static readonly string firstText;
        private static readonly TextDecoder decoder;
        private static readonly string secondText;
        private static readonly string thirdText;
        private static readonly string fourthText;
        protected readonly bool IsReadOnly;
        protected bool Disposed;
        private readonly string path;
        private bool enabled = true;
        private SQLiteConnection connection;
        private bool initialized;
        public DatabaseStore(string path) : this(path, false)
        {
        }

        /// <summary>
        /// Path and read-only flag are assigned first, so both are already set when OpenConnection
        /// is called.
        /// </summary>
        private DatabaseStore(string path, bool readOnly)
        {
            this.path = path;
            this.IsReadOnly = readOnly;
            this.Connection = this.OpenConnection(null);
        }


        ~DatabaseStore()
        {
            this.Dispose(false);
        }



        public void Dispose()
        {
            // Releases managed state as well, then tells the GC that the finalizer need not run.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }



        static DatabaseStore()
        {
            firstText = Resources.Embedded.EncodedPayloadHolder.fhe();
            decoder = new TextDecoder();
            secondText = Resources.Embedded.EncodedPayloadHolder.fhf();
            thirdText = Resources.Embedded.EncodedPayloadHolder.fhg();
            fourthText = Resources.Embedded.EncodedPayloadHolder.fhh();
        }

        private class TextDecoder
        {
            public override string ToString()
            {
                // Decodes only the 12 bytes starting at index 5 of the array, not the whole array.
                return System.Text.Encoding.UTF8.GetString(this.data, offset, length);
            }
            private readonly byte[] data = 
            System.Text.Encoding.UTF8.GetBytes("xxxxxKEYPLACEHOLDxx");
            private static readonly int offset = 5;
            private static readonly int length = 12;
        }
    }
}
