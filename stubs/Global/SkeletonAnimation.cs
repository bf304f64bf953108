public class SkeletonAnimation : SkeletonRenderer
{
}
