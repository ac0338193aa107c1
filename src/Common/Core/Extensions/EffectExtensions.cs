using Common.Core.Interfaces.Filters;

namespace Common.Core.Extensions
{
    public static class EffectExtensions
    {
        /// <summary>
        /// True when the effect's value differs from its default.
        /// </summary>
        public static bool IsEffectChanged(this IEffectDTO effect) => effect.Value != effect.DefaultValue;
    }
}
