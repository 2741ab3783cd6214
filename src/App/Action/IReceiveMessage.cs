/*
 * Lets a gimmick receive an event from another gimmick connected to it.
 */
namespace UnityGame.App.Action
{
    /// <summary>
    /// ギミック同士をつなげた時にイベントを受け取る
    /// </summary>
    public interface IReceiveMessage
    {
        void OnReceive();
    }
}
