namespace Cricket.Career.Wiki {
	//Enums that define the category type. Composite categories contain multiple items while the Uniform categories only have one item.
	public enum CategoryType {COMPOSITE, UNIFORM};
}
