// Stand-in for the FlatRedBall engine: a list of animation chains loaded from a file.
using System;
using System.Collections.Generic;

namespace FlatRedBall.Graphics.Animation
{
    public class AnimationChainList : List<AnimationChain>, IDisposable
    {
        // A placeholder from content that is not there: it answers any chain name.
        bool mIsPlaceholder;

        /// <summary>
        /// The chain of that name, or null. A placeholder list, or one built from placeholder
        /// chains, makes a blank chain for any name it does not have yet, like its first blank one.
        /// </summary>
        public AnimationChain this[string name]
        {
            get
            {
                foreach (var chain in this)
                {
                    if (chain.Name == name) return chain;
                }
                var template = Find(chain => chain.IsPlaceholder);
                if (name == null || (template == null && !mIsPlaceholder)) return null;
                var created = template != null ? template.Clone() : AnimationChain.CreatePlaceholder(name);
                created.Name = name;
                Add(created);
                return created;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>A list holding one blank chain, named after the file, that makes any other chain asked for.</summary>
        internal static AnimationChainList CreatePlaceholder(string assetName)
        {
            var list = new AnimationChainList { mIsPlaceholder = true };
            list.Add(AnimationChain.CreatePlaceholder(assetName));
            return list;
        }
    }
}
