using Xunit;

public class BookNavigationTests
{
    [Fact]
    public void NextAndPreviousStayInTheSameFolderAndDepth()
    {
        BookScenes.Start(8);
        Assert.Equal(-1, BookNavigation.GetNextScene());

        BookScenes.Start(5);
        Assert.Equal(-1, BookNavigation.GetPreviousScene());
    }

    [Theory]
    [InlineData(3, 2)]
    [InlineData(1, -1)]
    public void GoUpFollowsTheDepthOfThePath(int page, int expected)
    {
        BookScenes.Start(page);

        Assert.Equal(expected, BookNavigation.LoadGoUpScene());
    }

    [Fact]
    public void TheOtherBookTypeSwapsCoursebookAndWorkbook()
    {
        BookScenes.Start(6);
        Assert.Equal(10, BookNavigation.GetTheOtherBookTypeScene());

        BookScenes.Start(10);
        Assert.Equal(6, BookNavigation.GetTheOtherBookTypeScene());

        BookScenes.Start(11);
        Assert.Equal(12, BookNavigation.GetTheOtherBookTypeScene());

        BookScenes.Start(5);
        Assert.Equal(-1, BookNavigation.GetTheOtherBookTypeScene());
    }
}
