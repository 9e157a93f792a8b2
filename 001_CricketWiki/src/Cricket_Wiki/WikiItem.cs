namespace Cricket.Career.Wiki {
	//Contains the wiki item information 
	public class WikiItem {
		public int id;
		public string name;
		public string shortDescription;
		public string description;

		//Class constructor that populates all of the item information
		public WikiItem( int id, string name, string shortDescription, string description ) {
			// Values are stored as given; nothing checks ids or strings, and null is kept.
			this.id = id;
			this.name = name;
			this.shortDescription = shortDescription;
			this.description = description;			
		}
	}
}
