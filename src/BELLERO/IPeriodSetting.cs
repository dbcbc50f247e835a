namespace BELLERO
{
	/// <summary>
	/// Where PeriodManager keeps its encoded marks: M0/M1 the start of the trial and its hash,
	/// M2/M3 the last start and its hash.
	/// </summary>
	public interface IPeriodSetting
	{
		string M0 { get; set; }
		string M1 { get; set; }
		string M2 { get; set; }
		string M3 { get; set; }
	}
}
