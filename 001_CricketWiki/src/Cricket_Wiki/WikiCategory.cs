using System.Collections.Generic;

namespace Cricket.Career.Wiki {
	//Contains the wiki category information, including the types of categories that can be created
	public class WikiCategory {

		public int id;
		public CategoryType categoryType;
		public string name;
		public string shortDescription;
		private List<WikiItem> wikiItems;

		//Class constructor that populates all of the item information
		public WikiCategory( int id, CategoryType categoryType, string name, string shortDescription, List<WikiItem> wikiItemList ) {
			this.id = id;
			this.categoryType = categoryType;
			this.name = name;
			this.shortDescription = shortDescription;
			// Keeps the caller's list itself, not a copy, so later changes to that list show
			// through getWikiItems.
			this.wikiItems = wikiItemList;
		}

		//Returns the list of WikiItems created
		public List<WikiItem> getWikiItems() {
			return wikiItems;
		}
	}
}
