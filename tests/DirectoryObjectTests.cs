/*
 * Checks the directory object factories and the id lists on the extended user, asset and
 * application types. The extended factory reports IsExtended and creates the Ex types, while the
 * default factory creates the plain types. Users accept all four lists. Assets and applications
 * accept followers and favorited, but refuse any following or favorites that hold an id.
 */
using System;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class DirectoryObjectTests
    {
        [Fact]
        public void ExtendedFactory_CreatesTheExTypes_AndTheDefaultOneThePlainTypes()
        {
            IDirectoryObjectFactory factory = new DefaultDirectoryObjectFactoryEx();
            Assert.True(factory.IsExtended);
            Assert.IsType<ApplicationEx>(factory.NewApplication());
            Assert.IsType<AssetEx>(factory.NewAsset());
            Assert.IsType<UserEx>(factory.NewUser());

            factory = new DefaultDirectoryObjectFactory();
            Assert.False(factory.IsExtended);
            Assert.IsType<Application>(factory.NewApplication());
            Assert.IsType<Asset>(factory.NewAsset());
            Assert.IsType<User>(factory.NewUser());
        }

        [Fact]
        public void UserExLists_GrowByAdd_AndTakeAnAssignedArrayWhole()
        {
            var user = new UserEx();
            // Six adds check that Followers returns every id in the order added, with nothing
            // extra.
            for (int i = 1; i <= 6; i++)
            {
                user.AddFollower(i);
            }
            user.AddFollowing(7);
            user.AddFavorite(8);
            user.AddFavorited(9);

            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, user.Followers);
            Assert.Equal(new[] { 7 }, user.Following);
            Assert.Equal(new[] { 8 }, user.Favorites);
            Assert.Equal(new[] { 9 }, user.Favorited);

            // Assigning an array replaces the list, and a later add appends to the assigned
            // values.
            user.Following = new[] { 1, 2 };
            user.AddFollowing(3);
            Assert.Equal(new[] { 1, 2, 3 }, user.Following);
            // Assigning null reads back as an empty list, not as null.
            user.Favorites = null;
            Assert.Empty(user.Favorites);
        }

        [Fact]
        public void AssetExAndApplicationEx_KeepTheCountOfAnAssignedList()
        {
            var asset = new AssetEx();
            // Assigned lists read back with exactly the assigned ids. An add after assignment
            // appends, as it does for users.
            asset.Followers = new[] { 1, 2, 3 };
            asset.Favorited = new[] { 4 };
            asset.Applications = new[] { 5, 6 };
            asset.AddApplication(7);
            Assert.Equal(new[] { 1, 2, 3 }, asset.Followers);
            Assert.Equal(new[] { 4 }, asset.Favorited);
            Assert.Equal(new[] { 5, 6, 7 }, asset.Applications);

            var application = new ApplicationEx();
            application.Followers = new[] { 1, 2 };
            application.Favorited = new[] { 3 };
            application.AddFavorited(4);
            Assert.Equal(new[] { 1, 2 }, application.Followers);
            Assert.Equal(new[] { 3, 4 }, application.Favorited);
        }

        [Fact]
        public void AssetExAndApplicationEx_RefuseANonEmptyFollowingOrFavorites_AndTakeAnEmptyOne()
        {
            foreach (IDirectoryObjectEx item in new IDirectoryObjectEx[] { new AssetEx(), new ApplicationEx() })
            {
                // The loop reads and adds through the interface, and dynamic lets the same loop
                // reach the Following and Favorites setters on both concrete types.
                dynamic target = item;
                // An empty array or null is accepted and reads back as empty, so only lists that
                // hold ids are refused.
                target.Following = new int[0];
                target.Favorites = null;
                Assert.Empty(item.Following);
                Assert.Empty(item.Favorites);

                // Any id, whether assigned or added, throws InvalidOperationException on both
                // types.
                Assert.Throws<InvalidOperationException>(() => { target.Following = new[] { 1 }; });
                Assert.Throws<InvalidOperationException>(() => { target.Favorites = new[] { 1 }; });
                Assert.Throws<InvalidOperationException>(() => item.AddFollowing(1));
                Assert.Throws<InvalidOperationException>(() => item.AddFavorite(1));
            }
        }
    }
}
