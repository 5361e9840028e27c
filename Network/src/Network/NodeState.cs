/*
 * Names the token-passing and response states a bus node can occupy.
 */
namespace Network {
    enum NodeState {
        PassingToken,
        ReceivingToken,
        HasToken,
        Startup,
        Idle,
        OwesResponse,
        OwesResponseReceivingToken,
        HasNotRespondedToPFM
    }
}
