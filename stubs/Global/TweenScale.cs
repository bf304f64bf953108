public class TweenScale : UITweener
{
}
