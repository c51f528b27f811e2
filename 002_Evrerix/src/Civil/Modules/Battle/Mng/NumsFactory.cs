/*
 * Pools FlyingNums instances. They come back through the hide_hp_effect message or AddToFactory,
 * and getEffect pops one before it falls back to instantiating the prefab. The constructor
 * publishes itself as Instance and subscribes; Dispose disposes the stack and unsubscribes.
 */
using UnityEngine;
using Civil.Misc;

namespace Civil.Modules.Battle.Mng
{
    public class NumsFactory
    {
        //Object创建工厂
        private readonly Stack factory;
        public static NumsFactory Instance { get; private set; }

        public NumsFactory()
        {
            Instance = this;
            factory = new Stack();
            initEventListener();
        }


        private void initEventListener()
        {
            Messenger.AddListener<FlyingNums>("hide_hp_effect", OnHideHpEffect);
        }

        public void Dispose()
        {
            factory.Dispose();
            Messenger.RemoveListener<FlyingNums>("hide_hp_effect", OnHideHpEffect);
        }

        void OnHideHpEffect(FlyingNums effect)
        {
            factory.Push(effect);
        }


        public void AddToFactory(FlyingNums effect) { OnHideHpEffect(effect); }

        public FlyingNums getEffect()
        {
            if (factory.HasItem)
            {
                // A popped entry that is not a FlyingNums becomes null here and falls through to a
                // fresh instantiation.
                FlyingNums num = (factory.Pop() as FlyingNums);
                if (num != null) return num;
            }

            GameObject obj = ResourceLoader.Instantiate("Prefabs/Battle/FlyingNums");

            return obj.GetComponent<FlyingNums>();
        }
    }
}
