/*
 * Declares two WCF service contracts, IOwlWalker and IOwlManager, whose [OperationContract]
 * methods pass Pcd file names and info, ids, status flags and messages between client and service.
 */
using System.ServiceModel;
namespace OwlMessaging
{
    [ServiceContract]
    public interface IOwlWalker
    {
        /// <summary>
        /// Each operation here answers with a WalkerClient.ansKind value, which the caller reads as
        /// the outcome.
        /// </summary>
        [OperationContract]
        WalkerClient.ansKind SetPcdfileInfo(WalkerMessageInfo info);
        [OperationContract]
        WalkerClient.ansKind SetPcdfile(string filename);
        [OperationContract]
        WalkerClient.ansKind SetRyubokuId(int id);
        [OperationContract]
        WalkerClient.ansKind SetRyubokuStatus(int id, int flag);
        [OperationContract]
        WalkerClient.ansKind SendMessage(string msg);
        [OperationContract]
        WalkerClient.ansKind AskOpenFile(string PcdFolderPath);
    }
}
namespace OwlMessaging
{
    [ServiceContract]
    public interface IOwlManager
    {
        [OperationContract]
        ManagerClient.ansKind SetPcdfileInfo(WalkerMessageInfo info);
        [OperationContract]
        ManagerClient.ansKind SetPcdfile(string filename);
        /// <summary>
        /// Unlike IOwlWalker, the id and status calls return nothing and also carry a folder path.
        /// </summary>
        [OperationContract]
        void SetRyubokuId(int id, string folderPath);
        [OperationContract]
        void SetRyubokuStatus(int id, int flag, bool isState, string folderPath);
    }
}
