/*
 * Checks the favourites list kept in globals: adding and removing the selected exercise, saving it
 * to the user database, ignoring duplicates, a limit of fifty entries, and removal that keeps the
 * remaining order.
 */
using Xunit;

public class FavouritesTests : SceneTest
{
    [Fact]
    public void SelectedExerciseIsAddedRemovedAndSaved()
    {
        StartScene();
        favourites fvFavourites = scGame.Get<favourites>();
        globals.iSelectedVideo = 203;

        fvFavourites.FavClick(true);
        Assert.True(fvFavourites.isFav(203));
        Frames(1);
        Assert.Equal("203", scGame.sqlUser.QueryGeneric("select favourites from tbl_settings").rows[0]["favourites"]);

        fvFavourites.FavSelected();
        Assert.False(fvFavourites.isFav(203));
        fvFavourites.FavAddSelected();
        // Adding the same exercise a second time leaves the count at one.
        fvFavourites.FavAddSelected();
        Assert.Equal(1, globals.iFavCount);
        fvFavourites.FavRmSelected();
        Assert.Equal(0, globals.iFavCount);
    }

    [Fact]
    public void AtMostFiftyAndRemovalKeepsTheOrder()
    {
        StartScene();
        favourites fvFavourites = scGame.Get<favourites>();
        for (int i = 1; i <= 51; i++)
        {
            fvFavourites.AddFav(i);
        }
        Assert.Equal(50, globals.iFavCount);
        Assert.False(fvFavourites.isFav(51));

        fvFavourites.RmFav(2);
        // 77 is not in the list, so only removing 2 lowers the count, from 50 to 49, and the last
        // of the 49, at index 48, is 50.
        fvFavourites.RmFav(77);
        Assert.Equal(49, globals.iFavCount);
        Assert.Equal(new[] { 1, 3, 4 }, new[] { globals.iFavourites[0], globals.iFavourites[1], globals.iFavourites[2] });
        Assert.Equal(50, globals.iFavourites[48]);
    }
}
