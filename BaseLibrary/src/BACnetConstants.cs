/*
 * Constants shared by the tools: listening ports, codes that tag each packet kind, NAT-discovery
 * message codes and outcomes, and user account and query enums.
 */
namespace BaseLibrary;

/// <summary>
/// The three tool ports are consecutive, and casting a member to int gives the socket port number
/// directly.
/// </summary>
public enum MyPorts {
	Panics = 502, // for Panics
	Terminal = 41796,
	BTAtraffic2listenOnly = 41797,
	BTTcommandPort = 41798,
}

/// <summary>
/// Every value is set explicitly, so adding a member never shifts existing codes; 49 to 59 are left
/// unused.
/// </summary>
public enum BTApacketType {
	// starts at 32 seems like higher numbers cause problems.
	BACstd = 32,
	PACKET_TYPE_UDP_BACNETIP = BACstd,
	TextMsg = 33,
	PTP_Delay_Req = 34,
	PTP_Delay_Resp = 35,
	PTP_Follow_Up = 36,
	PTP_Sync = 37,
	TextMsgStartup = 38,
	TextMsgPanic = 39,
	MSTPCritStat = 40,
	MSTPframe = 41,
	MSTPtransition = 42,
	MSTPstateMachine = 43,
	MemoryAllocStat = 44,
	TextMsgLog = 45,
	TextMsgBTCtest = 46,
	Hexdump = 47,
	MSTPstateMachine2 = 48,

		BTA_HaveYouSeenApp = 60,
		BTA_HaveYouSeenNet = 61,
		BTT_HaveYouSeenUnconfirmed = 62,

		BTA_IhaveSeen = 63,
		BTA_IhaveNotSeen = 64,

		BTA_WhoIs = 65, // user enters a valid ip address into BSA WhoIs field
		BTA_IAm = 66, // BTA found the object in question and informs other apps

	ClientAlive = 67,

	BTT_ActAsRouterToNetwork = 68, // tunneling request
	BTT_Ack = 69, // use this to acknowledge ActAsRouterToNetwork

		BTT_SendNetworkMessage = 70, // use this to service any router request, aka send to specific endpoint

	BCR_Control = 71, // UDP control packet
	BCR_Payload = 72, // UDP payload
	BCR_PingPong = 73, // UDP Ping Pong
	TextMsgNotice = 74,
	TextMsgWarning = 75,
	TextMsgInfo = 76,

	SimplestPing = 77, // basic 16-byte ping to or from a server.

	TextMsgTestServer = 78,

	/// <summary>
	/// These two sit far above the 32 to 78 block used by every other kind.
	/// </summary>
	HelloWorld = 18533,
	PacketLostTest = 18534
}

public enum STUN_NetType {
	UdpBlocked = 0,
	OpenInternet = 1,
	SymmetricUdpFirewall = 2,
	FullCone = 3,
	RestrictedCone = 4,
	PortRestrictedCone = 5,
	Symmetric = 6
}

/// <summary>
/// Each response is its request plus 0x0100 and each error response plus 0x0110, for example 0x0001
/// gives 0x0101 and 0x0111.
/// </summary>
public enum STUN_MessageType {

	// NAT Discovery - Server uses same port
	BindingRequest = 0x0001,
	BindingResponse = 0x0101,
	BindingErrorResponse = 0x0111,

	// NAT Discovery - Server uses different port
	SharedSecretRequest = 0x0002,
	SharedSecretResponse = 0x0102,
	SharedSecretErrorResponse = 0x0112,
}

/// <summary>
/// With no explicit values, members number from zero in declaration order, so reordering them
/// changes their codes.
/// </summary>
public enum NetworkCommandTypes {
	Undefined,
	ServerResponse,
	UserQuery
}

/// <summary>
/// Members number upward from Expired as 0 to Alpha as 5, so ordered comparisons between levels
/// depend on this order.
/// </summary>
public enum UserLevel {
	Expired,
	Demo,
	Silver,
	Gold,
	Platinum,
	Alpha
}

public enum UserQueryTypes {
	Undefined,
	DoesUserExist,
	CreateNewUser,
	ValidateUser,
	UpdateUser,
	GetUserDetails,
	UserExists,
	UserDetails,
	UserUpdated,
	UserCreated
}
