/*
 * Adapts AndroidX IMenuProvider to C# delegates. The menu is built either by inflating a menu
 * resource id or by a caller-supplied delegate. Item selection is forwarded by item id.
 */
using Android.Views;
using AndroidX.Core.View;
using Java.Lang;
using System;

namespace App.Location
{
    [global::UiComponents.ComponentName("mp")]
    class MenuProviderAdapter : Java.Lang.Object, AndroidX.Core.View.IMenuProvider
    {
        readonly int menuResource;
        readonly Func<int, bool> itemSelected;
        readonly Action<IMenu, MenuInflater> createMenu;

        internal MenuProviderAdapter(int menuResourceId, Func<int, bool> onItemSelected)
        {
            menuResource = menuResourceId;
            itemSelected = onItemSelected;
        }

        internal MenuProviderAdapter(Action<IMenu, MenuInflater> onCreateMenu, Func<int, bool> onItemSelected)
        {
            createMenu = onCreateMenu;
            itemSelected = onItemSelected;
        }

        public void OnCreateMenu(IMenu menu, MenuInflater menuInflater)
        {
            // When the delegate constructor was used, menuResource stays 0 and is never inflated.
            if(createMenu is not null)
            {
                createMenu(menu, menuInflater);
            }
            else
            {
                menuInflater.Inflate(menuResource, menu);
            }
        }

        /// <summary>
        /// Returns true when the delegate handled the item, following the IMenuProvider contract.
        /// </summary>
        public bool OnMenuItemSelected(IMenuItem menuItem) => itemSelected(menuItem.ItemId);
    }
}
