// Stand-ins for HedgehogTeam.EasyTouch, PathologicalGames and PuzzleFramework.Debugger: only `using`s name them.
namespace HedgehogTeam.EasyTouch { }
namespace PathologicalGames { }
namespace PuzzleFramework.Debugger { }
