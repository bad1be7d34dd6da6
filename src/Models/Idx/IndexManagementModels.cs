/*
 * View model with no members beyond BaseModels; IndexController sets its inherited infoMessage or
 * errorMessage.
 */
namespace ElnoFen.Models.Idx
{
    public class IndexManagementModels : BaseModels
    {

    }
}
