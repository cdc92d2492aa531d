using System;
using System.Linq;
using ObdeNia.Solution;
using System.Threading;
using System.Windows.Forms;

namespace CydevioAsistent
{
    /// <summary>
    /// Klasa koja u zasebnom niti izvodi animaciju. Ova klasa ce svakih sleepTime milisekundi 
    /// izvesti animaciju trenutnog nivoa
    /// </summary>
    public class AnimationThread :IDisposable
    {
        private CydevioSolution _solution;
        private Thread _mainThread;
        public delegate void AnimationDelegate();
        public event AnimationDelegate OnAnimation;

        /// <summary>
        /// konstruktor za nit
        /// </summary>
        /// <param name="solution">referenca na instancu resenja, koje se koristi u aplikaciji</param>
        /// <param name="interval">interval sleepa, nakon kog nit izvrsava animaciju</param>
        public AnimationThread( CydevioSolution solution, int interval )
        {
            working = false;
            _solution = solution;
            sleepTime = interval;
        }

        private bool working;
        private int sleepTime;
        
        //privatna metoda koja implementira posao redovne niti
        private void DoWork()
        {
            // The flag is read at the top of each pass, so after Stop the loop can still finish
            // one sleep and one step before it ends.
            while ( working && _mainThread == Thread.CurrentThread )
            {
                Thread.Sleep( sleepTime );
                // Listeners are notified only when Animate returns true, meaning the step
                // finished; a null solution skips the step but the loop keeps sleeping.
                if (_solution != null && _solution.ActiveLevel.Animate() )
                //ako je animacija zavrsila, reaguje se na dogadjaj
                {
                    FireAnimationEvent();
                }
            }
        }

        /// <summary>
        /// prozivac dogadjaja, spoljasnje metode koje su prijavljene tom dogadjaju
        /// ce biti pozvane. U slucaju da je neka od metoda clan kontrole, poziva se
        /// preko Control.Invoke, zbog ogranicenja windows-a
        /// </summary>
        private void FireAnimationEvent()
        {
            if ( OnAnimation != null )
            {

                // Each listener is called on its own, so those on a control run on that control's
                // UI thread through Invoke, which blocks this thread until the call returns.
                foreach ( AnimationDelegate item in OnAnimation.GetInvocationList() )
                {
                    if ( item.Target is Control )
                    {
                        Control c = item.Target as Control;
                        try { c.Invoke( item ); }
                        catch ( InvalidOperationException ) { if ( !c.IsDisposed && c.IsHandleCreated ) throw; }
                    }
                    else item();
                }
            }
        }

        /// <summary>
        /// Pokrece nit za izvodjenje posla.
        /// </summary>
        public void Start()
        {
            // A thread is created only when there is none, because a Thread object cannot be
            // started twice.
            if ( _mainThread == null ) _mainThread = new Thread( new ThreadStart( DoWork ) );
            working = true;
            _mainThread.Start();
        }

        /// <summary>
        /// ugasi nit, za nastavak izvodjenja pokrenuo bi je ponovo pozivom metode Start
        /// </summary>
        public void Stop()
        {
            working = false;
            if ( _mainThread != null )
            {
                // Waits at most two intervals, so a step can run past this without blocking the
                // caller; the reference is dropped anyway, so the next Start creates a new thread.
                _mainThread.Join( sleepTime + sleepTime );
                _mainThread = null;
            }
        }

        /// <summary>
        /// oslobadja resurse, zaustavlja nit
        /// </summary>
        public void Dispose()
        {
            Stop();
            _mainThread = null; 
        }
    }
}
