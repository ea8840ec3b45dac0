/*
 * Defines the debug command host contract. It covers registering and removing named commands with
 * their callbacks, and echoing normal, warning and error text. It also covers adding and removing
 * echo listeners, and pushing and popping command executioners.
 */
namespace DebugSample
{
    /// <summary>
    /// Because the interface extends both IDebugCommand and IDebugListener, any host can also be
    /// passed wherever an executioner or an echo listener is expected.
    /// </summary>
    public interface IDebugCommandHost : IDebugCommand, IDebugListener
    {
        // 指定のコマンドが呼ばれたときに、Methodがよばれるよう命令する
        void RegisterCommand(string command, string description, DebugCommandHandler callback);

        // 指定のコマンドの指定を削除する
        void UnregisterCommand(string command);

        // 文字列をデバッグホストにEchoする
        void Echo(string text);

        // 文字列をデバッグホストに警告としてEchoする
        void EchoWarning(string text);

        // 文字列をデバッグホストにエラーとしてEchoする
        void EchoError(string text);

        // Echoリスナを登録する
        void RegisterEchoListner(IDebugListener listner);

        // Echoリスナを解除する
        void UnregisterEchoListner(IDebugListener listner);

        // 実行先リストを登録実行先にする
        void PushExecutioner(IDebugCommand executioner);

        // 実行先リストを標準実行先に戻す
        void PopExecutioner();
    }
}
