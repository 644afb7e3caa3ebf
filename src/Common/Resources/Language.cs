using Landevik.Common.Data;

namespace Landevik.Common.Resources
{
	/// <summary>
	/// A language is a localized and serialized
	/// configuration file for a new language.
	/// </summary>
	public class Language : FlatConfigCollection
	{
		#region Public
		/// <summary>
		/// Returns the full language name.
		/// </summary>
		public string Name
		{
			get
			{
				// Each getter reads an entry from the language file and uses the fixed text when
				// the entry is absent.
				return GetString("Language.Name", "Language full name");
			}
		}
		/// <summary>
		/// Returns the full language code.
		/// For example : en, fr, us, nz
		/// </summary>
		public string Code
		{
			get
			{
				// The code does not come from the file; it is the value given to the constructor.
				return LanguageCode;
			}
		}
		/// <summary>
		/// Returns the language author name.
		/// </summary>
		public string Author
		{
			get
			{
				return GetString("Language.Author", "Author");
			}
		}
		/// <summary>
		/// Returns the language author copyright.
		/// </summary>
		public string Copyright
		{
			get
			{
				return GetString("Language.Copyright", "Copyright ©");
			}
		}
		/// <summary>
		/// Returns the language translator contact link.
		/// </summary>
        public string ContactLink
        {
            get
            {
                return GetString ("Language.AuthorLink", "Language contact link");
            }
        }
		#endregion
		#region Private
		private string LanguageCode = "";
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor of language object
		/// </summary>
		/// <param name="code">Language code</param>
		public Language(string code) : base()
		{
			// The constructor adds no entries, so until entries are loaded the getters return
			// their fixed texts.
			LanguageCode = code;
		}
		#endregion
	}
}
