namespace ValroRo.BusinessObjects.DAO
{
    using ValroRo.BusinessObjects.Helpers;
    using ValroRo.SiteModel.playlist.xml;

    public class playlistdao : CommonDAO<playlist>
    {
        #region Fields

        protected override string fileName
        {
            get
            {
                return "playlist.xml";
            }
        }

        #endregion Fields

        #region Methods

        /// <summary>
        /// Before saving, fills empty song lengths from &lt;root&gt;\bin\assets\&lt;media&gt;. An
        /// unreadable file leaves "", so that song is tried again on the next save.
        /// </summary>
        public override void Save(playlist obj, string _pathToTemporaryRoot)
        {
			foreach (song mySong in obj.Songs)
			{
				if (mySong.len == null || mySong.len == "")
					mySong.len = mp3helper.GetLen(_pathToTemporaryRoot + "\\bin\\assets\\" + mySong.media);
			}
            base.Save(obj, _pathToTemporaryRoot);
        }

        #endregion Methods
    }
}
