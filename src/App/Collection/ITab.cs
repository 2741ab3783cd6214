/*
 * A tab that Active switches on and Inactive switches off.
 */
namespace UnityGame.App.Collection
{
    public interface ITab
    {
        void Active();
        void Inactive();
    }
}
