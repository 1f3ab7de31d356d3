/// <summary>
/// Its name is the PlayerPrefs key of GameDataManager.
/// </summary>
public enum DataType {
	PowerTime
}
