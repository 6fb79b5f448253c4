/// <summary>
/// Called with a report row's id once the row has faded in far enough.
/// </summary>
public delegate void deleshowfinish(int id);
