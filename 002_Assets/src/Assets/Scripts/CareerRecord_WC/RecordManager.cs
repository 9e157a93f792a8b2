/*
 * Holds fixed reference tables, each an array of exactly three RecordEntry pairing a player name
 * with a value kept as text. Nothing here computes or changes them; callers read the public arrays
 * directly. Because every value is a string, a caller must parse it before comparing it with a
 * player's numbers, and the format of the text differs by table.
 */
using System;

//The World Cup records (editions up to 2011) that the record screens set the player's figures against:
//per tournament and over a career, the three best of each
[Serializable]
public class RecordManager
{
	/// <summary>
	/// The per-tournament tables each hold a total or rate for a single tournament; indexing them
	/// past [2] runs off the three entries.
	/// </summary>
	public RecordEntry[] mostRunInTournament = {
		new RecordEntry ("Sachin Tendulkar", "673"), new RecordEntry ("Matthew Hayden", "659"), new RecordEntry ("Mahela Jayawardene", "548") };
	public RecordEntry[] highestBattingAvgInTournament = {
		new RecordEntry ("Rahul Dravid", "65.85"), new RecordEntry ("Sachin Tendulkar", "61.18"), new RecordEntry ("Matthew Hayden", "73.22") };
	public RecordEntry[] highestBattingSrInTournament = {
		new RecordEntry ("Kevin O'Brien", "130.22"), new RecordEntry ("Lance Klusener", "122.17"), new RecordEntry ("Virender Sehwag", "122.57") };
	public RecordEntry[] mostCenturyInTournament = {
		new RecordEntry ("Sourav Ganguly", "3"), new RecordEntry ("Matthew Hayden", "3"), new RecordEntry ("Mark Waugh", "3") };
	/// <summary>
	/// This value is one innings score in runs, not a tournament total.
	/// </summary>
	public RecordEntry[] bestBattingFig = {
		new RecordEntry ("Gary Kirsten", "188"), new RecordEntry ("Sourav Ganguly", "183"), new RecordEntry ("Viv Richards", "181") };
	public RecordEntry[] mostWicketInTournament = {
		new RecordEntry ("Glenn McGrath", "26"), new RecordEntry ("Muttiah Muralitharan", "23"), new RecordEntry ("Chaminda Vaas", "23") };
	/// <summary>
	/// For bowling average, economy and strike rate a lower number is the better figure, the
	/// opposite of the batting rates above.
	/// </summary>
	public RecordEntry[] bestBowlingAvgInTournament = {
		new RecordEntry ("Shane Bond", "12.78"), new RecordEntry ("Glenn McGrath", "13.73"), new RecordEntry ("Brett Lee", "17.90") };
	public RecordEntry[] bestBowlingEconomyInTournament = {
		new RecordEntry ("Andy Roberts", "2.50"), new RecordEntry ("Glenn McGrath", "3.63"), new RecordEntry ("Shane Bond", "3.77") };
	public RecordEntry[] bestBowlingSrInTournament = {
		new RecordEntry ("Glenn McGrath", "18.50"), new RecordEntry ("Shane Bond", "20.30"), new RecordEntry ("Brett Lee", "20.40") };
	/// <summary>
	/// Bowling figures read wickets/runs, so "7/15" is 7 wickets for 15 runs; a reader must split
	/// on the slash instead of parsing one number.
	/// </summary>
	public RecordEntry[] bestBowlingFig = {
		new RecordEntry ("Glenn McGrath", "7/15"), new RecordEntry ("Andy Bichel", "7/20"), new RecordEntry ("Winston Davis", "7/51") };

	/// <summary>
	/// The career tables hold totals or rates over a whole career, in the same text form as the
	/// tournament tables.
	/// </summary>
	public RecordEntry[] mostRunInCareer = {
		new RecordEntry ("Sachin Tendulkar", "2278"), new RecordEntry ("Ricky Ponting", "1743"), new RecordEntry ("Brian Lara", "1225") };
	public RecordEntry[] highestBattingAvgInCareer = {
		new RecordEntry ("Viv Richards", "63.31"), new RecordEntry ("Sachin Tendulkar", "56.95"), new RecordEntry ("Sourav Ganguly", "55.88") };
	public RecordEntry[] highestBattingSrInCareer = {
		new RecordEntry ("Lance Klusener", "121.17"), new RecordEntry ("Kapil Dev", "115.14"), new RecordEntry ("Virender Sehwag", "106.00") };
	public RecordEntry[] mostCentureyInCareer = {
		new RecordEntry ("Sachin Tendulkar", "6"), new RecordEntry ("Ricky Ponting", "5"), new RecordEntry ("Sourav Ganguly", "4") };
	public RecordEntry[] mostWicketInCareer = {
		new RecordEntry ("Glenn McGrath", "71"), new RecordEntry ("Muttiah Muralitharan", "68"), new RecordEntry ("Wasim Akram", "55") };
	public RecordEntry[] bestBowlingAvgInCareer = {
		new RecordEntry ("Glenn McGrath", "18.19"), new RecordEntry ("Muttiah Muralitharan", "19.63"), new RecordEntry ("Wasim Akram", "23.83") };
	public RecordEntry[] bestBowlingEconomyInCareer = {
		new RecordEntry ("Andy Roberts", "3.24"), new RecordEntry ("Glenn McGrath", "3.96"), new RecordEntry ("Muttiah Muralitharan", "3.88") };
	public RecordEntry[] bestBowlingSrInCareer = {
		new RecordEntry ("Glenn McGrath", "27.50"), new RecordEntry ("Muttiah Muralitharan", "30.10"), new RecordEntry ("Wasim Akram", "35.40") };
}
