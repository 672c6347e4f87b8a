namespace Ralvotor
{
	/// <summary>
	/// What software is being run; compared with dongle register 53
	/// </summary>
	public enum RalvotorProduct
	{
		SiteRunnerServer = 1,
		SiteRunnerClient,
		DataServer
	}
}
