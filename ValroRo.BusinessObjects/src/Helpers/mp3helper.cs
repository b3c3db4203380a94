namespace ValroRo.BusinessObjects.Helpers
{
    using System;
    using TagLib;

    public class mp3helper
    {
        /// <summary>
        /// Gives TimeSpan text like 00:03:25, or "" when TagLib can't read the file.
        /// </summary>
        public static string GetLen(string fileName)
        {
			File f;
            string time;
			try
			{
				f = File.Create(fileName);
				time = f.Properties.Duration.ToString();
			}
			catch (Exception)
			{
				time = "";
			}
			return time;
        }
    }
}
