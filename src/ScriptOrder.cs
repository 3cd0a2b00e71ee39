/*
 * Custom attribute that carries an integer order value set through its constructor.
 */
using System;

public class ScriptOrder : Attribute
{
    public int order;

    public ScriptOrder(int order)
    {
        this.order = order;
    }
}
