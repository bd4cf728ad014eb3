/*
 * Scores items by adding up the favorite weights of their categories. For example, with favorites
 * {a:3, b:-1}, the categories [a, b, c] give 2, because c has no weight.
 */
using belneVik.Header.Interface;

namespace belneVik.SDK.Model;

public class DefaultCategoriesRater : ICategoriesRater
{
    public int GetRate(IDictionary<string, int> favoriteCategories, IEnumerable<string> categories)
    {
        // Empty favorites return 0 without enumerating the categories; a category listed twice is
        // counted twice.
        if (favoriteCategories.Count == 0) return 0;

        var rate = 0;

        foreach (var category in categories)
        {
            if (favoriteCategories.ContainsKey(category))
            {
                rate += favoriteCategories[category];
            }
        }

        return rate;
    }
}
