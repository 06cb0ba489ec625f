/// <summary>
/// Told by GEHotDownloader of each state code, the download progress and the final result.
/// </summary>
public interface GEHotUpdateListener
{
	void UpdateState(int state);

	void DownLoaderProgress(int progress, int fileNumMax);

	void Finish();

	void Fail();
}
