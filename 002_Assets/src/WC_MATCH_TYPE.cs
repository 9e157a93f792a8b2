//Stage of a World Cup match
public enum WC_MATCH_TYPE
{
	GROUP,
	QUARTER,
	SEMI,
	FINAL
}
