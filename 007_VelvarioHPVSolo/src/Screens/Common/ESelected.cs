/*
 * Three states, saying whether none, all or only some are selected.
 */
namespace Velvario.HPV_Solo.Screens.Common
{
    public enum ESelected
    {
        None,
        All,
        Some
    };
}
