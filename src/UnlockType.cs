/// <summary>
/// Kind of item a video reward unlocks.
/// </summary>
public enum UnlockType { cheese, topping, seasoning }
