/// <summary>
/// Six socket ids; sources and minerals take all of them, roots only some.
/// </summary>
public enum SocketIdType
{
    SocketId1,
    SocketId2,
    SocketId3,
    SocketId4,
    SocketId5,
    SocketId6,
}
