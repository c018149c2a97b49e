/*
 * Holds the active colour theme in one static field and announces every change on the message bus.
 * The field is filled lazily with the red default, replaced by SetNightVision or by SetSkin using
 * a StructureMap named instance, and chosen from saved settings by SetSkinFromConfig. Each setter
 * ends by sending SkinChangedArgs so listeners can repaint with the new skin.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.MessageBusArgs;
using StructureMap;

namespace ObbeDex.Common.Skins
{
    public class SkinContext
    {
        private static ISkinPlus _skin;

        /// <summary>
        /// Default skin
        /// </summary>
        public static ISkinPlus DefaultSkin
        {
            // Builds a new instance on every read, so two reads are never the same object.
            get { return new SkinPlusRed(); }
        }

        /// <summary>
        /// White skin
        /// </summary>
        public static ISkinPlus SkinWhite
        {
            get { return new SkinPlusWhite(); }
        }

        /// <summary>
        /// Current skin in use
        /// </summary>
        public static ISkinPlus CurrentSkin
        {
            // The first read before any setter runs stores the red default, so CurrentSkin never
            // returns null.
            get { return _skin ?? (_skin = DefaultSkin); }
        }

        /// <summary>
        /// Announes that the skin has changed
        /// </summary>
        public static void FireSkinChangedEvent()
        {
            // The sender is null, and the payload is whatever CurrentSkin holds at the moment of
            // sending.
            MessageBus<SkinChangedArgs>.Instance.SendMessage(null, new SkinChangedArgs(CurrentSkin));
        }

        /// <summary>
        /// Sets skin to default God like night vision
        /// </summary>
        public static void SetNightVision()
        {
            _skin = DefaultSkin;
            FireSkinChangedEvent();
        }

        /// <summary>
        /// Sets skin as per the config
        /// </summary>
        public static void SetSkinFromConfig()
        {
            // The night-vision setting takes priority; the daylight colour is read only when it is
            // false.
            if (SystemNightVisionAtStartUp.Value)
            {
                SetNightVision();
                return;
            }

            SetSkin(SystemDaylightColor.Value);
        }

        /// <summary>
        /// Sets skin
        /// </summary>
        public static void SetSkin(string key)
        {
            // An unknown key or any other resolution failure is logged and falls back to the red
            // default, so _skin is always set and the event still fires.
            try
            {
                _skin = ObjectFactory.GetNamedInstance<ISkinPlus>(key);
            }
            catch (System.Exception ex)
            {
                Logger.LogError(ex);
                _skin = DefaultSkin;
            }

            FireSkinChangedEvent();
        }
    }
}
