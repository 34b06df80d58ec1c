// Stand-in for the GameSparks backend SDK: a plain one. The scripts only name its namespaces in
// using lines and hold a GameSparksSettings field, so that is all there is.
namespace GameSparks.Core { }
namespace GameSparks.Api.Requests { }
namespace GameSparks.Api.Responses { }

public class GameSparksSettings { }
