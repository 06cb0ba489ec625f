using UnityEngine;

/// <summary>
/// Base state with no-op hooks; override only the ones needed.
/// </summary>
public class State<TGameEntity>
{
        public State() { }

        //this will execute when the state is entered
        public virtual void Enter(TGameEntity entity)
        {
        }

        //this is the state's normal update function
        public virtual void Execute(TGameEntity entity)
        {
        }

        //this will execute when the state is exited
        public virtual void Exit(TGameEntity entity)
        {
        }

        //this executes if the agent receives a message from the message dispatcher
        public virtual bool OnMessage(TGameEntity entity, Telegram msg)
        {
                // False means the message was not handled here.
                return false;
        }
}
