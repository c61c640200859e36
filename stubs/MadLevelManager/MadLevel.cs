// Stand-in for the MadLevelManager add-on: only the call the game makes, loading through the engine stand-in.
namespace MadLevelManager
{
    public static class MadLevel
    {
        public static void LoadLevelByName(string levelName)
        {
            UnityEngine.Application.LoadLevel(levelName);
        }
    }
}
