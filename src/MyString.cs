/// <summary>Holds the text that Array.Find looks for in a list of codes.</summary>
public class MyString
{
    public string stringToFind;

    public bool isutypeCoded(string code)
    {
        return code != null && code.Trim() == stringToFind;
    }
}
