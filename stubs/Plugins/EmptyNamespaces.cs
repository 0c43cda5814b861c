// Stand-in for the SimpleJSON and DetraitGames namespaces, which src imports but does not use.
namespace SimpleJSON
{
	internal class SimpleJsonPlaceholder
	{
	}
}

namespace DetraitGames
{
	internal class DetraitGamesPlaceholder
	{
	}
}
