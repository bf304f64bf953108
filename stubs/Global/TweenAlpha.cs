public class TweenAlpha : UITweener
{
}
