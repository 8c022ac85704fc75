/// <summary>
/// Magazine size and spare magazines of one level, set in the inspector.
/// </summary>
[System.Serializable]
public class SniperSettingsPerLevel
{
	public int _magzineSize;
	public int _availableMagzine;
}
