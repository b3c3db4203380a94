namespace ValroRo.BusinessObjects.Helpers
{
    using System;

    public class SeoConverter
    {
        /// <summary>
        /// Example: "About  Us!" becomes "about-us".
        /// </summary>
        public static string ConvertToJulyRule(string source)
        {
            string result = source.ToLower();
            // A loop is needed because one pass over three spaces still leaves two.
            while (result.Contains("  "))
                result = result.Replace("  ", " ");

            string[] dirtySymbols = new string[10] { "%", "&", "!", "*", "(", ")", "$", "#", "@", "/" };
            foreach (string dirtySymbol in dirtySymbols)
                result = result.Replace(dirtySymbol, "");
            result = result.Replace(" ", "-");
            return result;
        }
    }
}
