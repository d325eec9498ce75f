/// <summary>
/// Option keys for PatternWrapper options; each equals the key the patterns read.
/// </summary>
public class CPK {
	/// <summary>
	/// Each of these copies another class's constant, so renaming a key there changes it here as
	/// well.
	/// </summary>
	public const string SET_TIME = Options.SET_TIME;
	public const string COL_SPEED = Options.COL_SPEED;
	public const string COL_VIEW_TYPE = ConfigurableConstantPattern.COLUMN_VIEW_TYPE;
	public const string COL_VIEW_GAP = ConfigurableConstantPattern.COLUMN_VIEW_GAP;
	public const string GAP_MIN = Options.GAP_MIN;
	public const string GAP_MAX = Options.GAP_MAX;
	public const string VIEW_TYPE_PROB = ConfigurableRandomPattern.VIEW_TYPE_PROBABILITY;
	public const string LONG_BUBBLE_LEN = ConfigurableConstantPattern.LONG_BUBBLE_LENGTH;
	public const string COLUMNS = ConfigurableMultiColumnPattern.COLUMNS;
	/// <summary>
	/// The one key that is spelled out here rather than taken from a pattern class.
	/// </summary>
	public const string ALTERNATING_SET = "alternating_set";
}
