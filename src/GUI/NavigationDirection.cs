/*
 * Lists the two directions, Backward and Forward, a navigation can take.
 */
namespace DoNexDecrypt.GUI
{
    enum NavigationDirection
    {
        Backward, Forward
    }
}
