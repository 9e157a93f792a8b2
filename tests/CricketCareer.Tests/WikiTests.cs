/*
 * Walks the Wiki scene's categories, item lists and detail pages by calling WikiController
 * directly and reading the titles back. Back steps retrace the same levels. Category 1 opens its
 * detail page at once, so a single back step returns to the categories.
 */
using Xunit;

public class WikiTests
{
	[Fact]
	public void BrowsesCategoriesItemsAndDetails ()
	{
		var game = new Game ();
		game.Do ("load Wiki");
		Assert.Equal ("WIKI", game.Text ("Wiki/title"));
		Assert.Equal ("HOW TO", game.Text ("Wiki/catagoryPanel/item0/title"));
		Assert.Equal ("1", game.Text ("Wiki/navigatorPanel/currentWindow"));
		Assert.Equal ("2", game.Text ("Wiki/navigatorPanel/totalWindow"));

		game.Do ("call WikiController.CategorySelected 2");
		Assert.Equal ("PLAYER SKILLS", game.Text ("Wiki/title"));
		Assert.Equal ("POWER", game.Text ("Wiki/subCatagoryPanel/item1/title"));
		// Choosing a category hides the category list.
		Assert.Null (game.Text ("Wiki/catagoryPanel/item0/title"));

		game.Do ("call WikiController.SubCategorySelected 1");
		Assert.Equal ("POWER", game.Text ("Wiki/detailPanel/title"));
		Assert.StartsWith ("This skill affects the force", game.Text ("Wiki/detailPanel/description"));

		// The first back step returns to the PLAYER SKILLS item list and the second to the
		// categories.
		game.Do ("call WikiController.BackButtonAction");
		Assert.Equal ("TIMING", game.Text ("Wiki/subCatagoryPanel/item2/title"));
		game.Do ("call WikiController.BackButtonAction");
		Assert.Equal ("HOW TO", game.Text ("Wiki/catagoryPanel/item0/title"));
	}

	[Fact]
	public void UniformCategoryGoesStraightToItsDetail ()
	{
		var game = new Game ();
		game.Do ("load Wiki", "call WikiController.CategorySelected 1");
		Assert.Equal ("COINS", game.Text ("Wiki/detailPanel/title"));
		// No item list is shown for this category.
		Assert.Null (game.Text ("Wiki/subCatagoryPanel/item0/title"));
		game.Do ("call WikiController.BackButtonAction");
		Assert.Equal ("HOW TO", game.Text ("Wiki/catagoryPanel/item0/title"));
	}
}
