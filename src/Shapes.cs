/// <summary>
/// Pizza shapes; shape objects in the scenes are named by the lower-cased names.
/// </summary>
public enum Shapes { Circle, Square, Heart, Star }
