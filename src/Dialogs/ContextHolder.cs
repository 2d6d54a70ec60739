using Android.Content;

namespace Dialogs
{
  internal class ContextHolder
  {
    private readonly Context context;

    /// <summary>
    /// Keeps the given context as is; a null context is not rejected here.
    /// </summary>
    internal ContextHolder(Context ctx)
    {
      context = ctx;
    }

    internal Context Context
    {
      get { return this.context; }
    }
  }
}
