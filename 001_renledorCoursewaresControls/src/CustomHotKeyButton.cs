/*
 * Raises AHotKeyPressed when a global keyboard hook reports a key matching CommandKey while the
 * ModifierKey modifiers are held, and with DoublePress only on a repeat within one second. Each
 * instance owns a KeyboardHook whose KeyDown events carry a HookEventArgs built from the key code
 * and the modifier state at that moment. The control stays collapsed and ignores keys until
 * Initialized records a visible parent element.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
namespace renledor.Coursewares.Controls
{
    public class CustomHotKeyButton : System.Windows.Controls.Control
    {
        //HotKey Event Declaration
        public event System.EventHandler  AHotKeyPressed;
        //<summary>
        //This function is responsible to create an event
        //that determines if the hotkey was pressed.
        //</summary>

        protected void OnHotKeyIsPressed()
        {
            // With no subscribers a matching press is dropped; handlers receive this control as
            // sender and empty arguments.
            if (null != AHotKeyPressed)
                AHotKeyPressed(this, new EventArgs());
        }

        //特殊按键双击判断布尔类型属性
        [Category("Common Properties")]
        public bool DoublePress { get; set; }

        //定义命令键属性
        [Category("Common Properties")]
        public string CommandKey { get; set; }

        //定义修饰键属性
        [Category("Common Properties")]
        public string ModifierKey { get; set; }

        /// <summary>
        /// Time of the last matching press, used only when DoublePress is set; MinValue ensures the
        /// first press never counts as a double.
        /// </summary>
        DateTime previousPressTime;

        //构造函数
        public CustomHotKeyButton()
        {            
            DoublePress = false;
            previousPressTime = DateTime.MinValue;            
            // Each control creates and subscribes its own hook, so every instance sees every key
            // press.
            _hook = new KeyboardHook();
            _hook.KeyDown += new KeyboardHook.HookEventHandler(_hook_KeyDown);
            // Evaluated once at construction; when true, every hook event is ignored.
            isInDesignMode = DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject());
            this.Initialized += new EventHandler(CustomHotKeyButton_Initialized);
            this.Visibility = System.Windows.Visibility.Collapsed;
        }

        //按键事件响应函数
        private void _hook_KeyDown(object sender, HookEventArgs e)
        {
            if (!isInDesignMode)
            {
                // Keys are ignored before Initialized sets the parent, when the parent is not a
                // UIElement, and whenever the parent is hidden.
                if (ParentControl != null && ParentControl.IsVisible)
                {
                    //判断是否满足按键事件触发条件：修饰键齐全
                    bool modifiersMatch = false;
                    // Each of Alt, Ctrl and Shift named in the string must be held, but extra held
                    // modifiers are not checked, so "Ctrl" also matches Ctrl+Shift; a non-empty
                    // string naming none of them never matches.
                    if (!String.IsNullOrEmpty(ModifierKey))
                    {
                        bool missing = false;
                        if (ModifierKey.Contains("Alt"))
                        {
                            if (e.Alt == true)
                                modifiersMatch = true;
                            else
                                missing = true;
                        }
                        if (ModifierKey.Contains("Ctrl"))
                        {
                            if (e.Control == true)
                                modifiersMatch = true;
                            else
                                missing = true;
                        }
                        if (ModifierKey.Contains("Shift"))
                        {
                            if (e.Shift == true)
                                modifiersMatch = true;
                            else
                                missing = true;
                        }
                        // One absent modifier overrides any earlier match, e.g. "Ctrl+Alt" with
                        // only Ctrl held fails.
                        if (missing)
                            modifiersMatch = false;

                    }
                    else
                    {
                        modifiersMatch = true;
                    }

                    if (modifiersMatch)
                    {
                        // "8" is handled separately because the top-row 8 key's Keys name is "D8",
                        // which would never equal "8".
                        if (CommandKey == "8")
                        {
                            if (e.IsNumber8 == true)
                            {
                                // With DoublePress, presses at 0 s, 0.6 s and 1.0 s fire on the
                                // second and third, because the timestamp is updated on every
                                // matching press, not only on fired ones.
                                if (DoublePress)
                                {
                                    //判断当前触发间隔是否小于1秒，如果小于1秒，则鉴定为短时间双击按键消息
                                    if ((DateTime.Now - previousPressTime).TotalSeconds < 1)
                                        OnHotKeyIsPressed();                                    
                                    //记录这次触发时间
                                    previousPressTime = DateTime.Now;
                                }
                                else
                                {
                                    //如果DoublePress标识无效，那么只需另命令键字符符合就发送消息
                                    OnHotKeyIsPressed();                                   
                                }
                            }
                        }
                        else
                        {
                            // Other keys match on the Keys enum name, such as "F5" or "A",
                            // compared case-sensitively.
                            if (e.Key.ToString() == CommandKey)
                            {
                                if (DoublePress)
                                {
                                    //判断当前触发间隔是否小于1秒，如果小于1秒，则鉴定为短时间双击按键消息
                                    if ((DateTime.Now - previousPressTime).TotalSeconds < 1)
                                        OnHotKeyIsPressed();                                  
                                    //记录这次触发时间
                                    previousPressTime = DateTime.Now;                                    
                                }
                                else
                                {
                                    //如果DoublePress标识无效，那么只需修饰键和另命令键字符符合就发送消息
                                    OnHotKeyIsPressed();                                   
                                }
                            }                            
                        }
                    }
                    
                }
            }            
        }
        
        KeyboardHook _hook;
        bool isInDesignMode;

        void CustomHotKeyButton_Initialized(object sender, EventArgs e)
        {
            // The parent is captured once here, so later reparenting is not picked up.
            ParentControl = this.Parent as System.Windows.UIElement;
        }

         System.Windows.UIElement ParentControl;
    }
    //Declares a HookEventArgs class that contains the information that is passed to which hook callback procedure sends to the HookEventHandler delegate.
    public class HookEventArgs : EventArgs
    {
        public System.Windows.Forms.Keys Key;
        public bool Alt;
        public bool Control;
        public bool Shift;
        public bool IsNumber8;

        /// <summary>
        /// Modifier flags come from Control.ModifierKeys at construction, not from keyCode, so they
        /// reflect the keys held when these args are built.
        /// </summary>
        public HookEventArgs(uint keyCode)
        {
            this.Key= (System.Windows.Forms.Keys)keyCode;
			if(Key==System.Windows.Forms.Keys.D8)
				IsNumber8=true;
			else
				IsNumber8=false;
			Alt=(System.Windows.Forms.Keys.Alt&System.Windows.Forms.Control.ModifierKeys) !=0;
			Control=(System.Windows.Forms.Keys.Control&System.Windows.Forms.Control.ModifierKeys) !=0;
			Shift=(System.Windows.Forms.Keys.Shift&System.Windows.Forms.Control.ModifierKeys) !=0;
        }
    }
}
