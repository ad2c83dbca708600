using System;
using System.Linq;
using System.Text;

namespace Polenter.ElvaVia.MenuItems
{
    /// <summary>
    /// Zajisti zabaleni a rozbaleni parametru do Verb polozek menu.
    /// Takto muzu predat parametry napr. AddItemToFavorites nejen jako flag string ale i nazvy dalsich polozek.
    /// Formatuje verb.
    /// </summary>
    internal static class VerbFormatter
    {

        /// <summary>
        /// Writes the prefix "AddItem", then "|" and each value. ToVerb("Report", "C:\a.txt") gives
        /// "AddItem|Report|C:\a.txt".
        /// </summary>
        public static string ToVerb(params string[] values)
    	{

    		   StringBuilder verb = new StringBuilder();
    		   verb.Append(Constants.AddItemToFavoritesVerb);
    		   foreach(string val in values)
    		   {
    			   verb.Append("|");
    			   verb.Append(val);
    		   }
               return verb.ToString();	
        }
    
    	public static string[] FromVerb(string verb)
        {
    		if ( verb == null) throw new ArgumentNullException("verb");
    
            string[] parts = verb.Split('|');
    	
            // The inverse of ToVerb returns the values without the prefix. A bare "AddItem" with
            // no "|" yields an empty array.
            if (parts.First() != Constants.AddItemToFavoritesVerb) throw new InvalidOperationException(string.Format("Unknown Verb, cannot parse. Verb=\"{0}\"", verb));
    
    	
    			string[] returnParts = parts.Skip(1).ToArray();
    			return returnParts;		
    	}
        
    }
}
