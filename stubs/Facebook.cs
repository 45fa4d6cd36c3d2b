// Stand-in for the Facebook SDK: nothing of it is used, StoreMenuController only names its
// namespace, so an empty one compiled with the game's scripts is enough.
namespace Facebook
{
}
