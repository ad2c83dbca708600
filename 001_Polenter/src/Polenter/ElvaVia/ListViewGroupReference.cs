using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Polenter.ElvaVia
{
    /// <summary>
    /// The form of a list view group in OrganizeFavoritesForm.resx. Mono's own ListViewGroup leaves
    /// an empty group without its item collection when it is deserialized, and the list view then
    /// refuses it, so the resources hold this reference, which yields a new group instead.
    /// </summary>
    [Serializable]
    internal class ListViewGroupReference : IObjectReference
    {
        public string Name;
        public string Header;

        public object GetRealObject(StreamingContext context)
        {
            return new ListViewGroup(Name, Header);
        }
    }
}
