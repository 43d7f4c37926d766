/// <summary>
/// Serializable data of the cat, holding only whether it is legendary.
/// </summary>
[System.Serializable]
public class Cat
{
    public bool IsLegendary;
}
