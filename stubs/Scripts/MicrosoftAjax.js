// Stand-in for the Microsoft Ajax client library, which no registry serves: ToolkitHelper names this file, and the pages call none of its members.
