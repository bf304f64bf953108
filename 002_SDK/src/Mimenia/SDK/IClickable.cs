/*
 * A tappable object exposes a single parameterless OnTap method.
 */
namespace Mimenia.SDK
{
    public interface IClickable
    {
        void OnTap();
    }
}
