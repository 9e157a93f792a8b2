//What the equipped items add to each of the six skills (EquippedItemPanel's bars)
public class EquippedItemSkills {

	public int contact;
	public int power;
	public int accuracy;
	public int swing;
	public int fieldCatch;
	public int fieldThrow;
}
