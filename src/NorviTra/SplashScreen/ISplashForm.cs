/*
 * Contract for a window that can show a changing status text.
 */
namespace NorviTra.SplashScreen
{
    public interface ISplashForm
    {
        void SetStatusInfo(string NewStatusInfo);
    }
}
