/// <summary>
/// There are various types of terrain that you can feature. At the moment we only
/// have mountains, hills and plateaus, but you could also have forests, valleys,
/// oceans, etc.
/// </summary>
[System.Serializable]
public enum FeatureType
{
	Mountains,
	Hills,
	Plateaus,
}
