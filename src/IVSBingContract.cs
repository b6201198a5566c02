/*
 * Defines a WCF contract that turns an input packet into a query string and accepts click data.
 */
#region Using

using System.ServiceModel;

#endregion

namespace CommonFramework
{
    [ServiceContract]
    public interface IVSBingContract
    {
        [OperationContract]
        string GetBingQuery(InputDataPacket dataPacket);

        [OperationContract]
        void PostClickLog(string clicData);
    }
}
