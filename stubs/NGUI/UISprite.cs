// Stands in for NGUI's UISprite, written from the game's calls: an image widget keeping the name
// of the atlas sprite it shows and how much of it is filled.
public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;
}
