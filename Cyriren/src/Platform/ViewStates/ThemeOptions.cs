namespace Cyriren.Platform.ViewStates
{
    internal abstract class ThemeOptions<T>
        where T : ThemeOptions<T>
    {
        /// <summary>
        /// Sealed so every derived options type compares only with its own exact type T.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is not T other) return false;
            
            return Equals(other);
        }

        /// <summary>
        /// Has no need to check baseType, because it is ensured by Equals method in this base type
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        protected abstract bool Equals(T other);
    }
}
