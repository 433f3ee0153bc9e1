using UnityEngine;
//данный класс содержит в себе номера всех уровней
public struct Levels
{
    public static int levelColors;
	public static int levelTimePicture;

	public static int levelNumbers;

	public static int levelBigPictures;

	public static int levelWorld;

}
