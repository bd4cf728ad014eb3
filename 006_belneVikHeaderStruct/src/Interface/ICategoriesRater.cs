/*
 * Scores a set of categories against rated favorite categories.
 */
namespace belneVik.Header.Interface
{
    public interface ICategoriesRater
    {
        int GetRate(IDictionary<string, int> favoriteCategories, IEnumerable<string> categories);
    }
}
