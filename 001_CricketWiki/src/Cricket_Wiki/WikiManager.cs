/*
 * Builds a fixed, in-memory help document for the game: eight WikiCategory objects, each holding a
 * list of WikiItem objects filled from hard-coded text. The constructor calls
 * populateWikiCategories, which creates the shared wikiCategories list and then runs one Populate
 * method per category. Each of those methods collects items from small factory methods into a
 * fresh list and appends one WikiCategory to the shared list. Categories and items appear in the
 * order of these calls, not in order of their id values. No outside data is read, so every
 * instance builds the same content, and getWikiCategories hands the finished list to callers.
 */
using System;
using System.Collections.Generic;

namespace Cricket.Career.Wiki {
	//Manages the categories and items created for the in game Help Document
	public class WikiManager {

		/// <summary>
		/// Holds every category built by the Populate methods. It is null until
		/// populateWikiCategories assigns it, and each Populate method appends to it, so it must be
		/// assigned before any of them runs.
		/// </summary>
		private List<WikiCategory> wikiCategories;

		// Class Constructor, creates all the wiki categories
		public WikiManager() {
			// Building happens in the constructor, so a WikiManager is complete as soon as it
			// exists. Outside code calling getWikiCategories never sees a null or half-filled
			// list.
			populateWikiCategories ();
		}

		// Populates all the wiki categories
		private void populateWikiCategories() {
			// A new list is made here before any Populate call, because each of them calls
			// wikiCategories.Add and would throw a NullReferenceException on a null field. The
			// list is replaced rather than cleared, so running this method again would drop the
			// earlier categories instead of adding duplicates.
			wikiCategories = new List<WikiCategory> ();

			//Populate all the wikis categories
			PopulateHowTo();
			// The call order fixes the list order. How to (id 6) comes first, then Coins (id 1),
			// Player Skills (id 2), Shop (id 3), Inventory (id 5), Gifts (id 7), Gacha (id 8) and
			// Purchase Restore (id 4). Index 0 therefore holds How to, not the category whose id
			// is 1, so look categories up by id rather than by position.
			PopulateCoins ();
			PopulatePlayerSkills ();
			PopulateShop ();
			PopulateInventory ();
			PopulateGift ();
			PopulateGacha ();
			// Purchase Restore is added last, giving eight categories in all. Four are COMPOSITE
			// (How to, Player Skills, Shop, Gifts), and four are UNIFORM with a single item each
			// (Coins, Inventory, Gacha, Purchase Restore).
			PopulatePurchaseRestore();
		}

		//Returns a list of all the WikiCategories
		public List<WikiCategory> getWikiCategories() {
			// Returns the manager's own list, not a copy. A caller that adds, removes or reorders
			// entries changes what every later caller of this method sees.
			return wikiCategories;
		}

		//Creates the Player Skills wiki category
		private void PopulatePlayerSkills() {
			// Each Populate method starts its own list, and that list passes to the new
			// WikiCategory. No item list is shared between categories.
			List<WikiItem> tmpWikiItemList = new List<WikiItem>();
			// Items keep their Add order. Each heading entry (Batting Skills, Bowling Skills,
			// Fielding Skills) is followed by its two sub-skills, so a view that shows the list in
			// order shows each heading above its parts.
			tmpWikiItemList.Add (populateBattingSkill());
			tmpWikiItemList.Add (populatePower());
			tmpWikiItemList.Add (populateTiming());
			tmpWikiItemList.Add (populateBowlingSkill());
			tmpWikiItemList.Add (populateAccuracy());
			tmpWikiItemList.Add (populateSwing());
			tmpWikiItemList.Add (populateFieldingSkills());
			// Catch (id 9) is added before Throw (id 8), so the item order here differs from id
			// order near the end of this list.
			tmpWikiItemList.Add (populateCatch());
			tmpWikiItemList.Add (populateThrow());

			//Wiki category variables
			int id=2;
			string name = "Player Skills";
			// The text counts six improvable skills. The list also holds the three heading
			// entries, so it has nine items in total.
			string shortDescription = "The player has 6 types of improvable skills divided into"+
				" batting, bowling and fielding categories that affect respective mini games.";
			// COMPOSITE marks a category whose list holds several items; here it holds nine.
			CategoryType categoryType=CategoryType.COMPOSITE;
			
			// The category keeps the list reference built above rather than a copy. Items added to
			// tmpWikiItemList after this line would still appear in the category.
			wikiCategories.Add(new WikiCategory(id, categoryType, name, shortDescription, tmpWikiItemList));
		}

		//Creates individual wiki items for the Batting skill
		private WikiItem populateBattingSkill() {
			// Batting Skills is a heading entry: its short and full descriptions are the same
			// sentence, and the actual skills follow in the list as Power and Timing.
			int id= 1;
			string name= "Batting Skills";
			string shortDescription = "Batting skills include Power (force) and Timing (accuracy) aspects of the mini game";
			string description = "Batting skills include Power (force) and Timing (accuracy) aspects of the mini game";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the Power skill
		private WikiItem populatePower() {
			int id= 2;
			string name= "Power";
			string shortDescription = "Force of the shot played during the mini game";
			// Long texts are joined from several literals with +, so each fragment ends with a
			// space where a sentence continues. Dropping that space would run two words together
			// in the displayed text.
			string description = "This skill affects the force of the shot played during the batting mini game. Force determines if the ball travels "+
				"successfully to your selected destination in the selected angle. Your max power is limited by your equipment. Increase your max power by equipping yourself with higher grade "+
				"equipments (bat, ball, helmet, shoe).";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the Timing skill
		private WikiItem populateTiming() {
			int id= 3;
			string name= "Timing";
			string shortDescription = "Accuracy of the shot played during the mini game";
			// The apostrophe in this text is a typographic, non-ASCII character stored directly in
			// the literal. The source file must be saved in an encoding that keeps it intact.
			string description = "Timing affects the accuracy of the shot played during the batting mini game. Accuracy is determined by the swipe on the ball during the mini game. Increase "+
				"your timing skill by purchasing better equipment (bat, ball, helmet, shoe). As you increase your timing skill, your swipe accuracy increases. Even if your swipe wasn’t on the "+
				"spot or 100% accurate, the swipe will result in a good shot.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the Bowling skill
		private WikiItem populateBowlingSkill() {
			// Like Batting Skills, this heading entry repeats one sentence in both description
			// fields and is followed in the list by its two sub-skills, Accuracy and Swing.
			int id= 4;
			string name= "Bowling Skills";
			string shortDescription = "Bowling skills include Accuracy (wickets) and Swing aspects of the mini game";
			string description = "Bowling skills include Accuracy (wickets) and Swing aspects of the mini game";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the Accuracy skill
		private WikiItem populateAccuracy() {
			// The full text names the same four equipment slots (bat, ball, helmet, shoe) as the
			// Power, Timing and Swing entries. Edits to that list of slots would need to match
			// across all four texts.
			int id= 5;
			string name= "Accuracy";
			string shortDescription = "Your wicket taking ability";
			string description = "Accuracy influences your wicket taking ability in the bowling mini game. The more you equip yourself with accuracy increasing equipment "+
				"(bat, ball, helmet, shoe), greater your chances of taking wickets in the mini game.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the Swing skill
		private WikiItem populateSwing() {
			// Swing is the last bowling entry in the Player Skills list. The fielding heading and
			// its two parts come after it.
			int id= 6;
			string name= "Swing";
			string shortDescription = "Direction of swing after bounce";
			string description = "Swing skill accounts for how much your ball will swing in the selected direction in the bowling mini game. "+
				"Your selected swing direction will cause the ball to change direction after the bounce and this swing amount can be improved by "+
				"purchasing appropriate equipment (bat, ball, helmet, shoe) from the shop.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the fielding skills
		private WikiItem populateFieldingSkills() {
			// The third heading entry, again with identical short and full text. It precedes Catch
			// and Throw in the list.
			int id= 7;
			string name= "Fielding Skills";
			string shortDescription = "Fielding skills include Throw (adjustment timing) and Catch (catch timing) aspects of the mini game";
			string description = "Fielding skills include Throw (adjustment timing) and Catch (catch timing) aspects of the mini game";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the Throw skill
		private WikiItem populateThrow() {
			// Unlike the batting and bowling entries, Throw and Catch point to Sunglasses and
			// Caps. These are the same slots that the Shop's Sunglass and Cap items describe as
			// fielding equipment.
			int id= 8;
			string name= "Throw";
			string shortDescription = "Time allotted to adjust the accuracy of the throw";
			string description = "Throw is the amount of time you will get to adjust the accuracy of the throw during the fielding mini game. "+
				"Increasing this skill gives you more time during the mini game to adjust your accuracy and make a more successful throw. "+
				"Increase your chance of a successful throw buy purchasing Sunglasses and Caps from the shop.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the Catch skill
		private WikiItem populateCatch() {
			// This item is placed before Throw in the Player Skills list even though its id is one
			// higher.
			int id= 9;
			string name= "Catch";
			string shortDescription = "Time allotted to catch the incoming ball";
			string description = "Catch skill determines how much time you will get to catch the ball and how easy of a catch it will "+
				"be in the fielding mini game. You can increase the time you get to catch a ball and make the catch easier by equipping "+
				"yourself with better Sunglasses and Caps from the shop.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Coins wiki category
		private void PopulateCoins() {
			// A single-item list, matching the UNIFORM type set below. The category and its only
			// item share the same name and short text.
			List<WikiItem> tmpWikiItemList = new List<WikiItem>();
			tmpWikiItemList.Add (populateCoinItem());

			//Wiki category variables
			int id=1;
			string name = "Coins";
			string shortDescription = "Coins are the in-game currency used to purchase equipments,cards and can be earned "+
				"or received as gifts.";
			// UNIFORM is used for categories whose list holds one item. Every UNIFORM category
			// built in this class follows that.
			CategoryType categoryType=CategoryType.UNIFORM;
			
			wikiCategories.Add(new WikiCategory(id, categoryType, name, shortDescription, tmpWikiItemList));
		}
		
		//Creates individual wiki items for the Coins wiki category
		private WikiItem populateCoinItem() {
			// Item ids are numbered apart from category ids: Coins is category 1, but its single
			// item is 10.
			int id= 10;
			string name= "Coins";
			string shortDescription = "Coins are the in-game currency used to purchase equipments,cards and can be earned or received as gifts.";
			string description = "Coins are earned by playing matches, winning man of the match, man of the series and winning the world cup. "+
				"You can also earn FREE coins by playing the game for allotted time periods, sharing posts on Facebook, inviting friends to "+
				"play this game, watching 15 second videos and as rewards from the Gacha mini game.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Purchase Restore wiki category
		private void PopulatePurchaseRestore() {
			// One item only, so Purchase Restore is UNIFORM. Although built by the last call in
			// populateWikiCategories, its category id is 4.
			List<WikiItem> tmpWikiItemList = new List<WikiItem>();
			tmpWikiItemList.Add (populatePurchaseRestoreItem());
			
			//Wiki category variables
			int id=4;
			string name = "Purchase Restore";
			string shortDescription = "Restore your purchase of premium items upon re-installing the game.";
			// UNIFORM, like Coins, Inventory and Gacha; the single item below carries the same
			// name and short text.
			CategoryType categoryType=CategoryType.UNIFORM;
			
			wikiCategories.Add(new WikiCategory(id, categoryType, name, shortDescription, tmpWikiItemList));
		}
		
		//Creates individual wiki items for the Purchase Restore wiki category
		private WikiItem populatePurchaseRestoreItem() {
			// The full text points players to a Restore button in the Shop. This class only
			// supplies the wording and holds no restore logic.
			int id= 11;
			string name= "Purchase Restore";
			string shortDescription = "Restore your purchase of premium items upon re-installing the game.";
			string description = "If you have purchased premium items from the shop and reinstalled the game then you can restore all your previous premium purchases. To do so, go to the Shop and tap the Restore button on the top right on the screen.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Inventory wiki category
		private void PopulateInventory() {
			// Another single-item list; the category is UNIFORM and its item repeats the
			// category's name and short text.
			List<WikiItem> tmpWikiItemList = new List<WikiItem>();
			tmpWikiItemList.Add (populateInventoryItem());

			//Wiki category variables
			int id=5;
			string name = "Inventory";
			string shortDescription = "Your inventory contains all your purchased items and shows which equipment(s) is currently equipped in respective slots.";
			// UNIFORM because the list above holds exactly one item.
			CategoryType categoryType=CategoryType.UNIFORM;

			wikiCategories.Add(new WikiCategory(id, categoryType, name, shortDescription, tmpWikiItemList));
		}

		//Creates individual wiki items for the Inventory wiki category
		private WikiItem populateInventoryItem() {
			// Item id 12 continues the numbering of the single-item categories (10, 11, 12, 13),
			// which follows the nine Player Skills items.
			int id= 12;
			string name= "Inventory";
			string shortDescription = "Your inventory contains all your purchased items and shows which equipment(s) is currently equipped in respective slots.";
			// The quoted button labels use typographic quote marks written directly in the
			// literal. The encoding concern noted for the Timing text applies here too.
			string description = "You can access your inventory from the Shop or drop down skill set summary under your name in the home screen. Tapping on "+
				"the ‘Inventory’ or ‘go to inventory’ button will open your inventory screen. You will see 6 slots with currently equipped equipments and "+
				"their overall effect on skills on the bottom part of the screen. Tapping on a slot will open up the available equipment screen where you can "+
				"equip your preferred purchased equipment of that category. You can store unlimited number of equipment in your inventory.";		
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Gacha wiki category
		private void PopulateGacha() {
			// Gacha is the fourth and last single-item category; its list holds only the item
			// built by populateGachaItem.
			List<WikiItem> tmpWikiItemList = new List<WikiItem>();
			tmpWikiItemList.Add (populateGachaItem());
			
			//Wiki category variables
			int id=8;
			string name = "Gacha";
			// The same sentence is used as this category's short text and as its item's short text
			// below.
			string shortDescription = "Place a bid to win 1 of 9 assured rewards in this fun mini game.";
			CategoryType categoryType=CategoryType.UNIFORM;
			
			wikiCategories.Add(new WikiCategory(id, categoryType, name, shortDescription, tmpWikiItemList));
		}
		
		//Creates individual wiki items for the Gacha wiki category
		private WikiItem populateGachaItem() {
			// Id 13 is the last of the single-item category ids; the Shop items start at 14.
			int id= 13;
			string name= "Gacha";
			string shortDescription = "Place a bid to win 1 of 9 assured rewards in this fun mini game.";
			// The bid range of 10 to 1000 coins, the nine rewards and the three reward classes
			// exist here only as display text. Nothing in this class reads, checks or enforces
			// them.
			string description = "Test your luck in our gacha rewards mini game. Place your bid between "+
				"10 and 1000 coins, as you place your bid you can see a list of 9 possible rewards displayed "+
				"on the right of the screen. This list updates with every session of gacha and not "+
				"with every bid change. You receive cards and coins as rewards from gacha. There are 3 classes of rewards in gacha: normal, rare "+
				"and special. The higher your bid, the higher the chance of receiving rare and special rewards. Once you are happy "+
				"with the bid and the list of 9 possible rewards, hit the ‘Gacha’ button below the bid and wait for your fortune. You "+
				"will receive 1 of the possible 9 rewards in return of your gacha bid.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Shop wiki category
		private void PopulateShop() {
			// Twenty items in Add order: equipment first, then All Rounder Mode, then the four
			// card entries, then the premium purchases. A view that lists them in order shows them
			// grouped this way.
			List<WikiItem> tmpWikiItemList = new List<WikiItem>();
			tmpWikiItemList.Add (populateBat());
			tmpWikiItemList.Add (populateSpecialBat());
			tmpWikiItemList.Add (populateBall());
			tmpWikiItemList.Add (populateSpecialBall());
			tmpWikiItemList.Add (populateHelmet());
			tmpWikiItemList.Add (populateShoe());
			tmpWikiItemList.Add (populateSunglass());
			tmpWikiItemList.Add (populateCap());
			tmpWikiItemList.Add (populateAllRounderMode());			
			tmpWikiItemList.Add (populateCards());			
			tmpWikiItemList.Add (populateActiveCards());
			tmpWikiItemList.Add (populateMatchCards());
			tmpWikiItemList.Add (populateSpecialCard());
			tmpWikiItemList.Add (populatePremiumItems());
			tmpWikiItemList.Add (populateCoinPacks());
			tmpWikiItemList.Add (populateRemoveAds());
			tmpWikiItemList.Add (populateStarterPack());
			tmpWikiItemList.Add (populateWorldCupPack());
			tmpWikiItemList.Add (populateCardShark());
			tmpWikiItemList.Add (populateCoinDoubler());

			//Wiki category variables
			int id=3;
			string name = "Shop";
			string shortDescription = "You can purchase equipment, cards and premium items from the shop. It can be accessed from the home screen.";
			// COMPOSITE, since the list above holds twenty items.
			CategoryType categoryType = CategoryType.COMPOSITE;
			
			wikiCategories.Add(new WikiCategory(id, categoryType, name, shortDescription, tmpWikiItemList));
		}

		//Creates the Bat wiki item
		private WikiItem populateBat() {
			// Bat, Ball, Helmet and Shoe share one text pattern: one of four skills, boosted for 3
			// matches, depending on the selected role.
			int id = 14;
			string name = "Bat";
			string shortDescription = "Purchasing a bat affects your batting (power & timing) and bowling (accuracy & swing) skills for 3 matches";
			string description = "Purchasing a bat affects your batting (power & timing) and bowling (accuracy & swing) skills for "
				+"3 matches. A normal bat will enhance any one of the four skills. The type of skills affected depends on "+
				"your selected role. Batsman will see different skills enhanced than a bowler while an all rounder will see a different skill set "+
				"being enhanced.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Special Bat wiki item
		private WikiItem populateSpecialBat() {
			// Special Bat is added right after Bat. Its text changes the match count from 3 to 5
			// and says multiple skills are affected, with up to 3 card effects.
			int id = 14;
			string name = "Special Bat";
			string shortDescription = "Purchasing a special bat applies multiple skill effects for 5 matches";
			string description = "Purchasing a special bat affects your batting (power & timing) and bowling (accuracy & swing) skills for "
				+"5 matches. A special bat will affect multiple skills. The type of skills affected "+
				"depends on your selected role. Batsman will see different skills enhanced than a bowler while an all rounder will see a different skill set "+
				"being enhanced. Special bats can have up to 3 card effects which applies a critical chance of those effects being applied when the special "+
				"bat is in use. The applicable card effect is displayed in the box next to the special bat in the shop.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Ball wiki item
		private WikiItem populateBall() {
			// Same pattern as Bat, three-match duration included; the special variant follows in
			// the list.
			int id = 15;
			string name = "Ball";
			string shortDescription = "Purchasing a ball affects your batting (power & timing) and bowling (accuracy & swing) skills for 3 matches";
			string description = "Purchasing a ball, affects your batting (power & timing) and bowling (accuracy & swing) skills for "
				+"3 matches. A normal ball will enhance any one of the four skills. The type of skills affected depends on "+
				"your selected role. Batsman will see different skills enhanced than a bowler while an all rounder will see a different skill set "+
				"being enhanced.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Special Ball wiki item
		private WikiItem populateSpecialBall() {
			// Mirrors Special Bat for balls: 5 matches, multiple skills and up to 3 card effects.
			int id = 15;
			string name = "Special Ball";
			string shortDescription = "Purchasing a special ball applies multiple skill effects for 5 matches";
			string description = "Purchasing a special ball affects your batting (power & timing) and bowling (accuracy & swing) skills for "
				+"5 matches. A special ball will affect multiple skills. The type of skills affected depends on "+
				"your selected role. Batsman will see different skills enhanced than a bowler while an all rounder will see a different skill set "+
				"being enhanced. Special ball can have up to 3 card effects which apply critical chance of those effects being applied when the special "+
				"ball is in use. The applicable card effect is displayed in the box next to the special ball in the shop.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Helmet wiki item
		private WikiItem populateHelmet() {
			// The helmet has only a normal entry; no special variant is added to the Shop list.
			int id = 16;
			string name = "Helmet";
			string shortDescription = "Purchasing a helmet affects your batting (power & timing) and bowling (accuracy & swing) skills for 3 matches";
			string description = "Purchasing a helmet affects your batting (power & timing) and bowling (accuracy & swing) skills for "
				+"3 matches. A helmet will enhance any one of the four skills. The type of skills affected depends on "+
				"your selected role. Batsman will see different skills enhanced than a bowler while an all rounder will see a different skill set "+
				"being enhanced.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Shoe wiki item
		private WikiItem populateShoe() {
			// Shoe is the last of the four batting and bowling equipment entries before the
			// fielding ones.
			int id = 17;
			string name = "Shoe";
			string shortDescription = "Purchasing a shoe affects your batting (power & timing) and bowling (accuracy & swing) skills for 3 matches";
			string description = "Purchasing a shoe affects your batting (power & timing) and bowling (accuracy & swing) skills for "
				+"3 matches. A shoe will enhance any one of the four skills. The type of skills affected depends on "+
				"your selected role. Batsman will see different skills enhanced than a bowler while an all rounder will see a different skill set "+
				"being enhanced.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Sunglass wiki item
		private WikiItem populateSunglass() {
			// Sunglass and Cap share a pattern that differs from the other equipment. They affect
			// only throw or catch, and their text says the skill boosted depends on the item, not
			// on the role.
			int id = 18;
			string name = "Sunglass";
			string shortDescription = "Purchasing a sunglass affects your fielding (throw & catch) skills for 3 matches";
			string description = "Purchasing a sunglass affects your fielding (throw & catch) skills for "
				+"3 matches. A sunglass will enhance either your throw or catch skill and the type of "+
				"skill enhanced is independent of your role. The type and amount of skill enhanced depends on the item only.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Cap wiki item
		private WikiItem populateCap() {
			// The Cap text mirrors Sunglass word for word apart from the item name.
			int id = 19;
			string name = "Cap";
			string shortDescription = "Purchasing a cap affects your fielding (throw & catch) skills for 3 matches";
			string description = "Purchasing a cap affects your fielding (throw & catch) skills for "
				+"3 matches. A cap will enhance either your throw or catch skill and the type of skill "+
				"enhanced is independent of your role. The type and amount of skill enhanced depends on the item only.";
			return new WikiItem(id, name, shortDescription, description);
		}
	  
	  //Creates the All Rounder Mode wiki item
		private WikiItem populateAllRounderMode() {
			// Sits in the Shop list between equipment and cards. Its short text names two ways to
			// unlock the mode: real currency or 5000 coins.
			int id = 20;
			string name = "All Rounder Mode";
			string shortDescription = "Unlock the all rounder mode in exchange of real currency ($) or 5000 coins";
			string description = "The all rounder mode allows you to play both roles of a batsman and a bowler and gives you the true cricketing "+
				"experience. You can play batting and bowling mini games in the same match. You can unlock the mode from the shop under Special in "+
				"Premium items. The purchase stays with you for life.";
			return new WikiItem(id, name, shortDescription, description);
		}
		
		//Creates the Remove Ads wiki item
		private WikiItem populateRemoveAds() {
			// Remove Ads through Coin Doubler (ids 36 to 40) are added at the end of the Shop
			// list, after Coin Packs (35).
			int id = 36;
			string name = "Remove Ads";
			string shortDescription = "Remove all ads from the game in exchange of real currency ($)";
			string description = "Remove all ads from the game in exchange of real currency ($)";
			return new WikiItem(id, name, shortDescription, description);				
		}

		//Creates the Starter Pack wiki item
		private WikiItem populateStarterPack() {
			// Like the other premium entries, this one uses identical short and full text, so a
			// screen showing both fields shows the same sentence twice.
			int id = 37;
			string name = "Starter Pack";
			string shortDescription = "A collection of basic equipment and all active & match cards that can be bought in exchange of real currency ($)";
			string description = "A collection of basic equipment and all active & match cards that can be bought in exchange of real currency ($)";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the World Cup Pack wiki item
		private WikiItem populateWorldCupPack() {
			// Same identical-text pattern as Starter Pack; it is added to the Shop list right
			// after it.
			int id = 38;
			string name = "World Cup Pack";
			string shortDescription = "A collection of special equipment and all active, match and special cardsthat can be bought in exchange of real currency ($)";
			string description = "A collection of special equipment and all active, match and special cardsthat can be bought in exchange of real currency ($)";
			return new WikiItem(id, name, shortDescription, description);

		}

		//Creates the Card Shark wiki item
		private WikiItem populateCardShark() {
			// The short and full texts here are written as two separate literals. Editing one does
			// not change the other, so keep them in step when updating.
			int id = 39;
			string name = "Card Shark";
			string shortDescription = "A collection of special cards, active cards and match cards that can be bought in exchange of real currency ($)";
			string description = "A collection of special cards, active cards and match cards that can be bought in exchangeof real currency ($)";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Coin Doubler wiki item
		private WikiItem populateCoinDoubler() {
			// The last item added to the Shop list, which makes it the twentieth entry.
			int id = 40;
			string name = "Coin Doubler";
			string shortDescription = "Double the amount of coins received in game for life. Purchase it in exchange of real currency ($)";
			string description = "Double the amount of coins received in game for life. Purchase it in exchange of real currency ($)";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Cards wiki item
		private WikiItem populateCards() {
			// Although defined further down, Cards (30) and its three card types (31 to 33) are
			// added to the Shop list before Premium Items (34). From Cards onward, the Shop list
			// follows rising id order up to 40.
			int id= 30;
			string name= "Cards";
			string shortDescription = "Cards temporarily boost player performance for a match or a single play";
			string description = "Cards temporarily boost player performance for a match or a single play";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates individual wiki items for the Active Card skill
		private WikiItem populateActiveCards() {
			// Active Card covers a single play, while Match Card below covers a whole match. The
			// Cards entry above names both durations.
			int id= 31;
			string name= "Active Card";
			string shortDescription ="Improves the performance of the player for a single play";
			string description = "Improves the performance of the player for a single play";
			return new WikiItem(id, name, shortDescription, description);
		}
		
		//Creates individual wiki items for the Match Card skill
		private WikiItem populateMatchCards() {
			// Added right after Active Card; identical short and full text.
			int id= 32;
			string name= "Match Card";
			string shortDescription ="Improves the performance of the player for the entire match";
			string description = "Improves the performance of the player for the entire match";
			return new WikiItem(id, name, shortDescription, description);
		}
		
		//Creates individual wiki items for the Special match card skill
		private WikiItem populateSpecialCard() {
			// The last card type in the list, just before Premium Items.
			int id= 33;
			string name= "Special Card";
			string shortDescription = "Participate in every play for a match without auto simulating any play";
			string description = "Participate in every play for a match without auto simulating any play";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Premium Item wiki item
		private WikiItem populatePremiumItems() {
			// A grouping entry whose text names coin packs, special items and item packs. The
			// entries that follow it in the list are Coin Packs and the other real-currency
			// purchases.
			int id=34;
			string name= "Premium Items";
			string shortDescription = "These are coin packs, special items and item packs that can be bought with real currency ($)";
			string description = "These are coin packs, special items and item packs that can be bought with real currency ($)";
			return new WikiItem(id, name, shortDescription, description);
		}
	
		//Creates the Coin Pack wiki item
		private WikiItem populateCoinPacks() {
			// Fixed-amount coin purchase; the amounts themselves are not part of this text.
			int id= 35;
			string name = "Coin Packs";
			string shortDescription = "Purchase a fixed amount of coins in exchange of real currency ($)";
			string description = "Purchase a fixed amount of coins in exchange of real currency ($)";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Gift wiki category
		private void PopulateGift() {
			// Four items, so Gifts is COMPOSITE; the items appear in the order they are added
			// here.
			List<WikiItem> tmpWikiItemList = new List<WikiItem>();
			tmpWikiItemList.Add (populateTimeGift());
			tmpWikiItemList.Add (populateTimeRewards());
			tmpWikiItemList.Add (populateSocialGifts());
			tmpWikiItemList.Add (populateVideoGifts());
			
			//Wiki category variables
			int id=7;
			string name = "Gifts";
			string shortDescription = "Receive free equipment, cards and coins for playing the game, socializing and watching videos.";
			CategoryType categoryType = CategoryType.COMPOSITE;

			wikiCategories.Add(new WikiCategory(id, categoryType, name, shortDescription, tmpWikiItemList));
		}

		//Creates the Time Gift wiki item
		private WikiItem populateTimeGift() {
			// The reward schedule (coins at 2, 5 and 8 minutes, equipment at 30 and 60 minutes)
			// exists only as text here. No timing logic lives in this class.
			int id = 20;
			string name = "Time Gifts";
			string shortDescription = "Play the game for allotted time periods and receive rewards";
			string description = "As a thank you for playing our game we will give you free coins for the first 2, 5 and 8 minutes of gameplay and "+
				"then give you a normal equipment at 30 minutes and a cool special equipment at 60 minutes. Remember these rewards are only applicable for "+
				"a single session of gameplay. So play more to earn more. A timer in the home screen will show the remaining time for your next reward on "+
				"the top right below the Gacha icon.The next reward will be shown above the timer. Every time your reward is ready, you will be notified at "+
				"your home screen. You have to tap on the icon to avail the reward.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Time Reward wiki item
		private WikiItem populateTimeRewards() {
			// Follows Time Gifts in the list and describes waiting to collect a time reward for a
			// larger one.
			int id = 21;
			string name = "Time Rewards";
			string shortDescription = "Don’t instantly collect your reward and increase your reward";
			string description = "When your time reward is ready you can Collect it instantly or wait for the shown amount of time to increase your "+
				"gift amount. The increased gift amount or improved gift item will be displayed next to the timer indicating when that improvement will "+
				"be available if you do not instantly collect your time reward.  Good things come to those who wait!";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Social Gift wiki item
		private WikiItem populateSocialGifts() {
			// The full text describes coins for sharing and inviting from the start and news
			// screens.
			int id = 22;
			string name = "Social Gifts";
			string shortDescription = "Unlock the all rounder mode in exchange of real currency ($) or 5000 coins";
			string description = "Tell the world about your excitement about a match or a moment in the game from the game start screen and news screen and "+
				"receive coins every time you share on Facebook! You can also invite friends from these screens and receive coins for every facebook invite!";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Video Gift wiki item
		private WikiItem populateVideoGifts() {
			// The last Gifts item; its full text repeats the 15 second video length mentioned in
			// the Coins item.
			int id = 23;
			string name = "Video Gifts";
			string shortDescription = "Receive coin rewards for watching short videos";
			string description = "You will receive a notification in your home screen when a video is ready for viewing. Tap the ‘watch video’ icon "+
				"and a video will pop up. Watch the 15 second video and receive coins. Videos take some time to be ready so keep your eye on the home "+
				"screen.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the How to wiki category
		private void PopulateHowTo() {
			// Six items, built by the last group of factory methods in this class, with ids 24 to
			// 29 in the same order as the list. The category itself is added first by
			// populateWikiCategories.
			List<WikiItem> tmpWikiItemList = new List<WikiItem>();
			tmpWikiItemList.Add (populateHittingFour());
			tmpWikiItemList.Add (populateHittingSix());
			tmpWikiItemList.Add (populateBoldOut());
			tmpWikiItemList.Add (populateCatchOut());
			tmpWikiItemList.Add (populateRunOut());
			tmpWikiItemList.Add (populateGroundShots());
			
			//Wiki category variables
			int id=6;
			// The name "How to" is the label shown for this category; its id is 6 even though it
			// is the first category in the list.
			string name = "How to";
			string shortDescription = "Learn how to play the game like a pro.";
			CategoryType categoryType = CategoryType.COMPOSITE;
			
			wikiCategories.Add(new WikiCategory(id, categoryType, name, shortDescription, tmpWikiItemList));
		}

		//Creates the Hiting 4s wiki item
		private WikiItem populateHittingFour() {
			// The full text refers to gap finder cards, which have no entry of their own among the
			// Shop card items.
			int id = 24;
			string name = "Hitting 4s";
			string shortDescription = "How to increase your chances of hitting 4s";
			string description = "The trick to successfully hitting 4s is to find the GAPS between fielders and placing your shots there. If fielders are "+
				"present on either side of the screen then aim your shot in between them. If fielders are close to you but the outfield is clear of fielders "+
				"then loft the shot over their heads for a 4. However, make sure you have enough POWER if you are attempting a lofted shot, as there is always "+
				"a chance you may be caught out. Using gap finder cards can help you find those much needed gaps in important matches.";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Hitting 6s wiki item
		private WikiItem populateHittingSix() {
			// Advice here depends on the Power and Timing skills described in the Player Skills
			// category.
			int id = 25;
			string name = "Hitting 6s";
			string shortDescription = "How to increase your chances of hitting 6s";
			string description = "Aim the shot on top of the screen and hit lofted shots. Your Power and Timing skills have to be very high in order to successfully "+
				"hit 6s. With a very high power rating and proper timing you can hit 6s like a pro! It is almost impossible to hit 6s without the proper equipment(s).";
			return new WikiItem(id, name, shortDescription, description);
		}

		//Creates the Bold Outwiki item
		private WikiItem populateBoldOut() {
			// The displayed name reads Bowled Out, while the short text uses a different spelling
			// of the same term. The two literals are separate, so editing one does not change the
			// other.
			int id = 26;
			string name = "Bowled Out";
			string shortDescription = "How to increase your chances of getting the batsman bold out";
			string description = "Place the ball near the stumps and adjust the swing accordingly. You have to have very high Accuracy skill coupled with a slight "+
				"swing of the ball to have a chance of bowling someone out. Rest is luck!";
			return new WikiItem(id, name, shortDescription, description);
		}
		
		//Creates the Catch Out wiki item
		private WikiItem populateCatchOut() {
			// Points to the fielding skills covered by the Catch item in Player Skills.
			int id = 27;
			string name = "Catch Out";
			string shortDescription = "How to increase your chances of getting the batsman caught out";
			string description = "The best way to catch out those hard hitting batsman is to increase your fielding skills. The more you increase your fielding skills, "+
				"the more time you get to successfully catch the incoming ball and ensuring an out.";
			return new WikiItem(id, name, shortDescription, description);
		}
		
		//Creates the run Out wiki item
		private WikiItem populateRunOut() {
			// The second-to-last How to item; only Ground Shots follows it.
			int id = 28;
			string name = "Run Out";
			string shortDescription = "How to increase your chances of getting the batsman run out";
			string description = "In the initial stages, the chances of encountering a run out situation is low but as you equip yourself and increase your skill "+
				"the chances of encountering run outs increases and the time you get to hit the wicket also increases. Thus increasing your skill ensures that "+
				"you have more time and can successfully run out the batsman.";
			return new WikiItem(id, name, shortDescription, description);
		}
		
		//Creates the Ground Shot wiki item
		private WikiItem populateGroundShots() {
			// The last item added anywhere in this class. Its id 29 comes right before the Shop
			// card ids that start at 30.
			int id = 29;
			string name = "Ground Shots";
			string shortDescription = "How to play ground shots";
			string description = "To play a ground shot, aim the bat at the bottom part of the screen and hit the ball in the same location. Ground shots are "+
				"safe and recommended in the beginning before you acquire proper equipment to attempt more daring shots.";
			return new WikiItem(id, name, shortDescription, description);
		}
	}
}
