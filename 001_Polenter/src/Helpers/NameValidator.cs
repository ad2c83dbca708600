/*
 * Throws an ArgumentException for a null or empty favorite name, carrying a two-line message built
 * from resources for the caller to show; any other name, even one made only of spaces, passes.
 */
namespace Helpers
{
    /// <summary>
    /// Validates favorite name
    /// </summary>
    internal class NameValidator
    {
        public void Validate(string favoriteName)
        {
            if (string.IsNullOrEmpty(favoriteName))
            {
                var message = new System.Text.StringBuilder();
                message.AppendLine(string.Format("Введите {0} имя", Polenter.ElvaVia.Properties.Resources.FavoriteText));
                message.AppendLine(Polenter.ElvaVia.Properties.Resources.EmptyNameText + ".");
                throw new System.ArgumentException(message.ToString());
            }
        }
    }
}
