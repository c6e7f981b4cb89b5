using Reactive.Bindings;

namespace LanviRa.Models
{
    /// <summary>The master page that holds the wizard's pages.</summary>
    internal class MasterPageModel
    {
        /// <summary>Whether the wizard's Next is enabled.</summary>
        public ReactivePropertySlim<bool> IsNextEnable { get; } = new ReactivePropertySlim<bool>();
    }
}
