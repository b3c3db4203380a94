using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValroRo.PluginBase
{
    /// <summary>
    /// Данный класс нужет для сортировки плагинов
    /// </summary>
    public class PluginPositionComparer : System.Collections.Generic.IComparer<IPlugin>
    {
        /// <summary>
        /// Plugins are ordered by ascending SortOrder. Equal orders compare as 0, so the order of
        /// tied plugins depends on the sort algorithm the host uses.
        /// </summary>
        public int Compare(IPlugin x, IPlugin y)
        {
            // If either argument is null the result is 1, even when both are null, so a null is
            // not placed consistently on one side.
            if (x!= null && y!= null)
                return x.SortOrder.CompareTo(y.SortOrder);
            else return 1;
        }
    }
    /// <summary>
    /// Абстрактный класс для плагинов
    /// </summary>
    public abstract class Plugin : IPlugin
    {
        /// <summary>
        /// This backing delegate serves the custom event accessors below. Derived classes can raise
        /// it only through OnPluginClose.
        /// </summary>
        private EventHandler pluginClosingEvent;

        public abstract string PluginName
        {
            get;
        }
        public abstract string PluginVersion
        {
            get;
        }
        public abstract string HostVersion
        {
            get;
        }
        public abstract string formCaption
        {
            get;
        }
        public abstract string buttonCaption
        {
            get;
        }
        public abstract int SortOrder
        {
            get;
        }

        public abstract Image smallImage
        {
            get;
        }

        public abstract Image largeImage
        {
            get;
        }
        /// <summary>
        /// This defaults to true. Plugins override it to return false.
        /// </summary>
        public virtual bool NeedClosePreviousPlugin
        {
            get { return true; }
        }
        /// <summary>
        /// Событие закрытия плагина
        /// </summary>
        public event EventHandler pluginClosing
        {
            // Synchronized locks on this instance, so handlers added or removed from several
            // threads at once are not lost. Raising the event does not take this lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { pluginClosingEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { pluginClosingEvent -= value; }
        }

        /// <summary>
        /// Метод, отвечающий за отображение панели плагина
        /// </summary>
        /// <param name="parentControl">Панель в хосте</param>
        public virtual void Open(string hardwareId, string regNum, Control parentControl)
        {
        }

        /// <summary>
        /// The default raises pluginClosing and always reports success. An override that does not
        /// call the base must call OnPluginClose itself, or subscribers are never told the plugin
        /// closed.
        /// </summary>
        public virtual bool Close()
        {
            this.OnPluginClose();
            return true;
        }
        /// <summary>
        /// Данный метод вызывется при закрытии плагина
        /// </summary>
        protected void OnPluginClose()
        {
            EventHandler pluginClosing = pluginClosingEvent;
            // Handlers run only when at least one is attached. They receive null instead of an
            // EventArgs instance, so they must not read the second argument.
            if (pluginClosing!= null)
            {
                pluginClosing(this, null);
            }
        }
    }
    /// <summary>
    /// Данный класс отвечает за передачу параметров в плагин
    /// </summary>
    public class PluginButtonClickEventArgs : EventArgs
    {
        /// <summary>
        /// Панель плагина
        /// </summary>
        public Control PluginContainer { get; set; }

        /// <summary>
        /// Плагин
        /// </summary>
        public IPlugin Plugin { get; set; }
    }
    /// <summary>
    /// Описание интерфейса плагина
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Событие закрытия плагина
        /// </summary>
        event EventHandler pluginClosing;

        /// <summary>
        /// Имя плагина
        /// </summary>
        string PluginName { get; }
        /// <summary>
        /// Версия плагина
        /// </summary>
        string PluginVersion { get; }
        /// <summary>
        /// Версия родительской программы
        /// </summary>
        string HostVersion { get; }
        /// <summary>
        /// Заголовок плагина
        /// </summary>
        string formCaption { get; }
        /// <summary>
        /// Заголовок кнопки вызова плагина
        /// </summary>
        string buttonCaption { get; }

        /// <summary>
        /// The abstract Plugin base returns true here unless a plugin overrides it.
        /// </summary>
        bool NeedClosePreviousPlugin { get; }
        /// <summary>
        /// Порядок кнопки на панели в хосте
        /// </summary>
        int SortOrder { get; }
        /// <summary>
        /// Маленькое изображение
        /// </summary>
        Image smallImage { get; }
        /// <summary>
        /// Большое изображение
        /// </summary>
        Image largeImage { get; }
        /// <summary>
        /// Метод, которым плагин получает доступ к родительском панели в хосте
        /// </summary>
        /// <param name="parentControl">Панель в хосте</param>

        void Open(string hardwareId, string regNum, Control parentControl);
        /// <summary>
        /// Метод для закрытия плагина
        /// </summary>
        /// <returns>Результат выполнения : удачно (true) или с ошибкой (false)</returns>

        bool Close();
    }
    /// <summary>
    /// Интерфейс стартового окна программы
    /// </summary>
    public interface IPluginHost
    {
        /// <summary>
        /// Событие загрузки стартового окна
        /// </summary>
        event EventHandler<EventArgs> HostLoad;

        /// <summary>
        /// Событие закрытия стартового окна
        /// </summary>
        event EventHandler<FormClosingEventArgs> HostClosing;
        /// <summary>
        /// Событие клика по кнопке в стартовом окне
        /// </summary>
        event EventHandler<PluginButtonClickEventArgs> PluginButtonClick;

        /// <summary>
        /// Версия родительской программы
        /// </summary>
        string HostVersion { get; }
        /// <summary>
        /// Метод для регистрациию плагина
        /// </summary>
        bool Register(IPlugin _plugin);
        /// <summary>
        /// Панель плагина
        /// </summary>
        Control PluginContainer { get; }
    }
}
