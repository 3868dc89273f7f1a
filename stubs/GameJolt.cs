// Stand-in for the Game Jolt API for Unity, a sign-in and leaderboard service. There is no Game
// Jolt server here: the windows only say that they opened, and nothing signs a user in.
namespace GameJolt.API.Core
{
    public class MonoSingleton<T> : UnityEngine.MonoBehaviour where T : new()
    {
        static T instance = new T();

        public static T Instance { get { return instance; } }
    }
}

namespace GameJolt.API.Objects
{
    public class User
    {
    }
}

namespace GameJolt.API
{
    public class Manager : Core.MonoSingleton<Manager>
    {
        public Objects.User CurrentUser;
    }
}

namespace GameJolt.UI
{
    public class Manager : API.Core.MonoSingleton<Manager>
    {
        virtual public void ShowSignIn()
        {
            System.Console.WriteLine("Game Jolt: the sign-in window opened");
        }

        virtual public void ShowLeaderboards()
        {
            System.Console.WriteLine("Game Jolt: the leaderboards window opened");
        }
    }
}
